// Stand-in for the CarlosAg.ExcelXmlWriter library, not served here: what ExcelManager calls.
// Save writes an XML Spreadsheet 2003 file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CarlosAg.ExcelXmlWriter
{
    public class Workbook
    {
        public WorksheetCollection Worksheets { get; private set; }

        public Workbook()
        {
            Worksheets = new WorksheetCollection();
        }

        public void Save(string path)
        {
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // Every cell is written with Data type String here, whereas the library gives each
            // cell its own data type and can also write styles.
            new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss),
                Worksheets.Select(s => new XElement(ss + "Worksheet", new XAttribute(ss + "Name", s.Name),
                    new XElement(ss + "Table", s.Table.Rows.Select(r => new XElement(ss + "Row",
                        r.Cells.Select(c => new XElement(ss + "Cell",
                            new XElement(ss + "Data", new XAttribute(ss + "Type", "String"), c))))))))).Save(path);
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet Add(string name)
        {
            var sheet = new Worksheet { Name = name, Table = new WorksheetTable { Rows = new RowCollection() } };
            Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public WorksheetTable Table { get; set; }
    }

    public class WorksheetTable
    {
        public RowCollection Rows { get; set; }
    }

    public class RowCollection : List<WorksheetRow>
    {
        public WorksheetRow Add()
        {
            var row = new WorksheetRow { Cells = new List<string>() };
            Add(row);
            return row;
        }
    }

    public class WorksheetRow
    {
        public List<string> Cells { get; set; }
    }
}
