/*
 * Exercises the data helpers end to end: it extracts email addresses from a temporary text file,
 * writes a DataTable to an XML spreadsheet and reads it back, reads a named sheet from an .xls
 * file, and loads a semicolon-separated file.
 */
using System;
using System.Data;
using System.Data.Extracting;
using System.Data.Extracting.Office;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class JobTests
{
    [Fact]
    public void ListsEachEmailOnce()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "<a href=\"mailto:b@x.org\">b@x.org</a>, a@y.x.com. c at x.org");
        var list = new DataExtractor(new Uri(path), DataTypes.Email).GetExtractedResults();
        Assert.Equal(new[] { "Email b@x.org", "Email a@y.x.com" }, list.Select(i => i.GroupName + " " + i.Value));
    }

    [Fact]
    public void SavesCaptionsThenText()
    {
        var dt = new DataTable();
        dt.Columns.Add("n", typeof(int)).Caption = "N";
        dt.Columns.Add("s");
        dt.Rows.Add(7, DBNull.Value);
        var path = Path.GetTempFileName();
        ExcelManager.SaveToExcel(dt, path);
        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        var sheet = XElement.Load(path).Element(ss + "Worksheet");
        Assert.Equal("Worksheet 1", (string)sheet.Attribute(ss + "Name"));
        // Header cells come first: the set caption "N", then "s", because an uncaptioned column's
        // Caption defaults to its name; the DBNull value is expected as an empty string.
        Assert.Equal(new[] { "N", "s", "7", "" }, sheet.Descendants(ss + "Data").Select(d => d.Value));
    }

    [Fact]
    public void ReadsSheetByName()
    {
        var table = new ExcelManager().GetDataSet("People", "../../../people.xls").Tables[0];
        Assert.Equal("30", table.Rows[0]["Age"]);
        Assert.True(table.Rows[1].IsNull("Age"));
    }

    [Fact]
    public void LoadsCsv()
    {
        var path = Path.GetTempFileName();
        File.WriteAllLines(path, new[] { "a;b;c", "1;;3", "4" });
        var table = new CsvManager(path, ";").DataTable;
        Assert.Equal("3", table.Rows[0]["c"]);
        // Row 1 is the short line "4", so its missing b field is expected to read as null.
        Assert.True(table.Rows[1].IsNull("b"));
    }
}
