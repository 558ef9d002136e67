/*
 * Provider-neutral way to write a filled table's or chosen rows' changes back.
 */
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;

namespace DataGatherer
{
    public interface IAdapter
    {
         void Update(DataTable dt);
         void Update(DataRow[] dr);
    }
}
