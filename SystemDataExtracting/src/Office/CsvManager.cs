/*
 * Reads a delimited text file in the constructor and exposes the result as DataTable. The first
 * line gives the column names, and every later line is split on the same separator into one row.
 */
using System.Linq;
using System.Data;
using System.IO;

namespace System.Data.Extracting.Office
{
    public class CsvManager
    {
        public DataTable DataTable { get; protected set; }

        public CsvManager(string path, string separator)
        {
            var lines = File.ReadAllLines(path);

            var output = new DataTable();

            // An empty file yields a table with no columns and no rows.
            if (lines.Count() > 0)
            {
                for (int i = 0; i < lines.Count(); i++)
                {
                    var line = lines[i];
                    if (i == 0)
                    {
                        // StringSplitOptions.None keeps empty fields, so "a,,b" gives three
                        // columns.
                        var columns = line.Split(new string[] { separator }, StringSplitOptions.None);

                        foreach (var column in columns)
                        {
                            output.Columns.Add(column);
                        }
                    }
                    else
                    {
                        var row = line.Split(new string[] { separator }, StringSplitOptions.None);
                        var dataRow = output.NewRow();

                        // Extra fields beyond the column count make this assignment throw, and
                        // missing fields leave the remaining columns at their defaults.
                        dataRow.ItemArray = row;
                        output.Rows.Add(dataRow);

                    }                    
                }
            }
            DataTable = output;
        }
    }
}
