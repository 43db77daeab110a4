// Stand-in for the Windows Excel OLE DB provider (Jet/ACE), compiled only off Windows: see OleDbConnection.cs.
namespace System.Data.OleDb
{
    /// <summary>
    /// The schema that GetOleDbSchemaTable serves: the list of worksheets.
    /// </summary>
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = Guid.NewGuid();
    }
}
