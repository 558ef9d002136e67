/*
 * Provider-neutral open and close for a connection built by dbAccess.
 */
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DataGatherer
{
    public interface IConnection
    {
        void Open();
        void Close();
    }
}
