// Stand-in for the Windows Excel OLE DB provider (Jet/ACE), compiled only off Windows: see OleDbConnection.cs.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Fills a DataTable with the rows of the worksheet that its SelectCommand names.
    /// </summary>
    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Appends the worksheet's rows to the table, adding the columns it lacks: named by the
        /// first row when HDR is Yes, else F1, F2, ...; returns the number of rows appended.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            Match table = Regex.Match(SelectCommand.CommandText, @"\[(.*)\]", RegexOptions.Singleline);
            DataTable sheet = SelectCommand.Connection.GetSheet(table.Groups[1].Value.Replace("]]", "]"));
            int firstRow = SelectCommand.Connection.HasHeader && sheet.Rows.Count > 0 ? 1 : 0;
            string[] columnNames = new string[sheet.Columns.Count];
            for (int i = 0; i < columnNames.Length; i++)
            {
                string title = firstRow == 1 ? Convert.ToString(sheet.Rows[0][i]) : string.Empty;
                columnNames[i] = title.Length > 0 ? title : "F" + (i + 1);
                if (!dataTable.Columns.Contains(columnNames[i]))
                {
                    dataTable.Columns.Add(columnNames[i], typeof(object));
                }
            }
            for (int r = firstRow; r < sheet.Rows.Count; r++)
            {
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < columnNames.Length; i++)
                {
                    row[columnNames[i]] = sheet.Rows[r][i];
                }
                dataTable.Rows.Add(row);
            }
            return sheet.Rows.Count - firstRow;
        }

        public void Dispose()
        {
        }
    }
}
