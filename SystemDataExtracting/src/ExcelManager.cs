/*
 * Writes a DataTable to a workbook file through the ExcelXmlWriter library, and reads one named
 * sheet of an Excel file back into a DataSet through the Jet OLE DB provider. SaveToExcel puts
 * column captions in the first row and each data row's values as text below them. GetDataSet opens
 * its own connection for each call, and the two methods share no state.
 */
using System.Data.OleDb;
using System.IO;
using CarlosAg.ExcelXmlWriter;

namespace System.Data.Extracting
{
    public sealed class ExcelManager
    {
        public static void SaveToExcel(DataTable dt, string path)
        {
            var workbook = new Workbook();
            // A table with an empty name gets the sheet name "Worksheet 1".
            var sheet = workbook.Worksheets.Add(dt.TableName == string.Empty ? "Worksheet 1" : dt.TableName);
            
            //Title
            var header = sheet.Table.Rows.Add();
            foreach (DataColumn item in dt.Columns)
            {
                header.Cells.Add(item.Caption);
            }
            
            //Data
            foreach (DataRow item in dt.Rows)
            {
                var row = sheet.Table.Rows.Add();
                foreach (var itemData in item.ItemArray)
                {
                    string data;
                    // Each value is written as its text. DBNull becomes an empty cell.
                    data = itemData.GetType().Equals(typeof(DBNull)) ? string.Empty : itemData.ToString();
                    row.Cells.Add(data);
                }                               
            }

            workbook.Save(path);
        }

        public DataSet GetDataSet(string spreadName, string path)
        {
            var fileInfo = new FileInfo(path);
            string conectionString =
              "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

            var conn = new OleDbConnection(conectionString);
            conn.Open();
            // Null becomes empty, and closing brackets are removed so the name cannot end the
            // bracketed identifier early.
            var sheetName = (spreadName ?? string.Empty).Replace("]", string.Empty);
            // The "$" suffix addresses the whole sheet, so "Sales" gives SELECT * FROM [Sales$].
            var cmd = new OleDbCommand(string.Format("SELECT * FROM [{0}$]", sheetName), conn);

            OleDbDataAdapter da = new OleDbDataAdapter();


            da.SelectCommand = cmd;
            DataSet ds = new DataSet();

            // The connection is closed even when Fill throws.
            try
            {
                da.Fill(ds);
            }
            finally
            {
                conn.Close();
            }

            return ds;
        }
    }
}
