// Stand-in for the Windows Excel OLE DB provider (Jet/ACE), compiled only off Windows: see OleDbConnection.cs.
namespace System.Data.OleDb
{
    /// <summary>
    /// A query on a worksheet: SELECT * From [Sheet$].
    /// </summary>
    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }

        public void Dispose()
        {
        }
    }
}
