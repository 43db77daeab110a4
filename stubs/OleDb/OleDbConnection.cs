// Stand-in for the Windows Excel OLE DB provider (Jet/ACE), which exists only on Windows and
// which Mono's System.Data.OleDb does not implement. Compiled into AutoCodeGenerator.exe only
// off Windows; it hands the reading of the workbook to ExcelDataReader.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>
    /// Opens the workbook that the connection string's Data Source names and lists its worksheets.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private readonly string connectionString;
        private DataSet workbook;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Whether the first row of a worksheet holds the column names (HDR in Extended Properties).
        /// </summary>
        internal bool HasHeader { get; private set; }

        /// <summary>
        /// Reads every worksheet of the workbook, one raw table each.
        /// </summary>
        public void Open()
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object extendedProperties, hdr;
            builder.TryGetValue("Extended Properties", out extendedProperties);
            DbConnectionStringBuilder extended = new DbConnectionStringBuilder { ConnectionString = Convert.ToString(extendedProperties) };
            HasHeader = !extended.TryGetValue("HDR", out hdr) || !string.Equals(Convert.ToString(hdr), "No", StringComparison.OrdinalIgnoreCase);

            workbook = new DataSet();
            using (FileStream stream = File.Open(Convert.ToString(builder["Data Source"]), FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    DataTable sheet = workbook.Tables.Add(reader.Name);
                    while (reader.Read())
                    {
                        while (sheet.Columns.Count < reader.FieldCount)
                        {
                            sheet.Columns.Add("F" + (sheet.Columns.Count + 1), typeof(object));
                        }
                        DataRow row = sheet.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[i] = reader.GetValue(i) ?? DBNull.Value;
                        }
                        sheet.Rows.Add(row);
                    }
                }
                while (reader.NextResult());
            }
        }

        /// <summary>
        /// Lists the worksheets in TABLE_NAME: Sheet$, or 'My Sheet$' when the name holds other marks.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable tables = new DataTable();
            tables.Columns.Add("TABLE_NAME", typeof(string));
            foreach (DataTable sheet in workbook.Tables)
            {
                tables.Rows.Add(Regex.IsMatch(sheet.TableName, "^[A-Za-z0-9_]+$") ? sheet.TableName + "$" : "'" + sheet.TableName + "$'");
            }
            return tables;
        }

        /// <summary>
        /// Finds the raw table of the worksheet that a TABLE_NAME names.
        /// </summary>
        internal DataTable GetSheet(string tableName)
        {
            string name = tableName.Trim('\'');
            DataTable sheet = workbook.Tables[name.EndsWith("$") ? name.Substring(0, name.Length - 1) : name];
            if (sheet == null)
            {
                throw new InvalidOperationException("The workbook has no worksheet named " + tableName + ".");
            }
            return sheet;
        }

        public void Dispose()
        {
            workbook = null;
        }
    }
}
