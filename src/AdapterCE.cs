/*
 * Wraps a SQL Server Compact data adapter behind IAdapter, so callers can push table or row
 * changes back without naming the provider type.
 */
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;

namespace DataGatherer
{
    public class AdapterCE : IAdapter
    {
        private SqlCeDataAdapter m_da;
        public AdapterCE(SqlCeDataAdapter da)
        {
            m_da = da;
        }
        public void Update(DataTable dt)
        {
            m_da.Update(dt);
        }
        public void Update(DataRow[] dr)
        {
            m_da.Update(dr);
        }
    }
}
