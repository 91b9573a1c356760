// Stand-in for the Windows-only Jet OLE DB provider: what ExcelManager.GetDataSet calls.
// ExcelDataReader reads the .xls file.
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private string path;

        public Stream Stream { get; private set; }

        public OleDbConnection(string connectionString)
        {
            path = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
        }

        public void Open()
        {
            Stream = File.OpenRead(path);
        }

        public void Close()
        {
            Stream.Close();
        }
    }

    public class OleDbCommand
    {
        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        // The first row names the columns (HDR=YES); values are kept as text (IMEX=1).
        public void Fill(DataSet dataSet)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Only the sheet name between the brackets is taken from CommandText, and the rest of
            // the query is ignored; the real provider runs the whole SQL statement.
            var name = SelectCommand.CommandText.Split('[', ']')[1];
            var reader = ExcelReaderFactory.CreateBinaryReader(SelectCommand.Connection.Stream);
            while (reader.Name + "$" != name)
            {
                if (!reader.NextResult())
                {
                    throw new InvalidOperationException("No sheet " + name);
                }
            }
            var table = dataSet.Tables.Add("Table");
            reader.Read();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                table.Columns.Add(Convert.ToString(reader.GetValue(i)));
            }
            while (reader.Read())
            {
                table.Rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue).ToArray());
            }
        }
    }
}
