/*
 * Reaches the application's database through whichever provider the settings select (Access over
 * OLE DB, SQL Server Compact or SQL Server), optionally creating the Access or Compact file first.
 * The constructor resolves provider and connection string; CreateDBObjects and ExecuteNonQuery
 * then switch on DatabaseType to a provider-specific method. CreateDBObjects fills a DataTable
 * from a select, keys it on one named column, and returns it with the reader's schema and wrapped
 * adapter and connection, the adapter's update commands coming from its command builder.
 * ExecuteNonQuery uses a fresh connection for each call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
namespace DataGatherer
{
    class dbAccess
    {
        /// <summary>
        /// The values are compared with the integer DatabaseToUse setting: MSAccess 0, SQLCompact
        /// 1, MSSQL 2.
        /// </summary>
        public enum DatabaseTypeEnum { MSAccess, SQLCompact, MSSQL };
        /// <summary>
        /// Bundle returned by CreateDBObjects: the filled table, the reader's schema table, and
        /// wrappers over the adapter and connection that produced them.
        /// </summary>
        public struct dbObjects
        {
            public IAdapter Adapter;
            public IConnection Connection;
            public DataTable Table;
            public DataTable Schema;
        };
        #region Properties
        /// <summary>
        /// Set with m_ConnectionString by the constructor; both can be changed through the public
        /// properties, and later calls use the new values.
        /// </summary>
        private DatabaseTypeEnum m_DatabaseType;
        public string ConnectionString
        {
            get
            {
                return m_ConnectionString;
            }
            set
            {
                m_ConnectionString = value;
            }
        }
        public DatabaseTypeEnum DatabaseType
        {
            get
            {
                return m_DatabaseType;
            }
            set
            {
                m_DatabaseType = value;
            }
        }
        private string m_ConnectionString = string.Empty;
        private string m_AppPath = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// With AllowCreateDatabase true it also makes sure the Access or Compact database file
        /// exists. A setting outside 0 to 2 leaves the connection string empty and the type at
        /// MSAccess, the enum default.
        /// </summary>
        public dbAccess(bool AllowCreateDatabase)
        {
            // The executable's folder is where DatabaseObjects, holding the creation script and
            // the Access template, is looked for.
            m_AppPath = new FileInfo(Application.ExecutablePath).DirectoryName;
            switch (Properties.Settings.Default.DatabaseToUse)
            {
                case ((int)DatabaseTypeEnum.MSAccess):
                    // The [MyDocuments] token becomes the user's Personal folder path, so file
                    // databases can live under it; the SQL Server string below is taken unchanged.
                    m_ConnectionString = Properties.Settings.Default.MSAccessConnectionString.Replace("[MyDocuments]", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    m_DatabaseType = DatabaseTypeEnum.MSAccess;
                    break;
                case ((int)DatabaseTypeEnum.SQLCompact):
                    m_ConnectionString = Properties.Settings.Default.SQLCompactConnectionString.Replace("[MyDocuments]", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    m_DatabaseType = DatabaseTypeEnum.SQLCompact;
                    break;
                case ((int)DatabaseTypeEnum.MSSQL):
                    m_ConnectionString = Properties.Settings.Default.MicrosoftSQLServerConnectionString;
                    m_DatabaseType = DatabaseTypeEnum.MSSQL;
                    break;
            }
            if (AllowCreateDatabase)
            {
                CreateDatabase();
            }
        }
        #endregion
        #region Database Create/Execute Methods

        /// <summary>
        /// Only the file-based providers are created here; for MSSQL nothing happens, so that
        /// database must already exist.
        /// </summary>
        private void CreateDatabase()
        {
            if (m_DatabaseType == DatabaseTypeEnum.MSAccess)
            {
                CreateMSAccessDatabase();
            }
            else if (m_DatabaseType == DatabaseTypeEnum.SQLCompact)
            {
                CreateSQLCompactDatabase();
            }
        }

        /// <summary>
        /// Returns rows affected, or -1 for an unknown type. A failing command throws, after its
        /// connection is closed.
        /// </summary>
        public int ExecuteNonQuery(string SQLStr)
        {
            switch (m_DatabaseType)
            {
                case (DatabaseTypeEnum.SQLCompact):
                    return ExecuteNonQueryCE(SQLStr);
                case (DatabaseTypeEnum.MSAccess):
                    return ExecuteNonQueryMSAccess(SQLStr);
                case (DatabaseTypeEnum.MSSQL):
                    return ExecuteNonQueryMSSql(SQLStr);
            }
            return -1;
        }

        /// <summary>
        /// An unknown type falls through to a default dbObjects whose members are all null.
        /// </summary>
        public dbObjects CreateDBObjects(string SelectString, string PrimaryKey, string tbName)
        {
            switch (m_DatabaseType)
            {
                case (DatabaseTypeEnum.SQLCompact):
                    return CreateDBObjectsCE(SelectString, PrimaryKey, tbName);
                case (DatabaseTypeEnum.MSAccess):
                    return CreateDBObjectsMSAccess(SelectString, PrimaryKey, tbName);
                case (DatabaseTypeEnum.MSSQL):
                    return CreateDBObjectsMSSql(SelectString, PrimaryKey, tbName);
            }
            return new dbObjects();
        }
        #endregion
        #region SQL Compact Code
        /// <summary>
        /// Takes the file path from the Data Source value, and if no file is there creates the
        /// folder and an empty database, then runs the bundled script in it.
        /// </summary>
        private void CreateSQLCompactDatabase()
        {
            int StartIndex = 0;
            // The key is searched case-insensitively, first as 'source=' then as 'source ='; the
            // path runs to the next semicolon, so the value must end with one. From 'Data
            // Source=C:\db\a.sdf;' the path is 'C:\db\a.sdf'.
            int IndexOfSource = m_ConnectionString.ToLower().IndexOf("source=");
            StartIndex = "source=".Length;
            if (IndexOfSource == -1)
            {
                IndexOfSource = m_ConnectionString.ToLower().IndexOf("source =");
                StartIndex = "source =".Length;
            }
            if (IndexOfSource == -1)
            {
                throw (new Exception("Database source location is invalid!"));
            }
            int IndexOfEnd = m_ConnectionString.IndexOf(";", IndexOfSource + StartIndex);
            if (IndexOfEnd == -1)
            {
                throw (new Exception("Database source location is invalid!"));
            }
            IndexOfSource = IndexOfSource + StartIndex;
            FileInfo fi = new FileInfo(m_ConnectionString.Substring(IndexOfSource, IndexOfEnd - IndexOfSource));
            if (fi.Exists)
            {
                //If the file already exists then we don't need to recreate anything
                return;
            }
            // Missing parent folders are created so the engine can write the new file.
            DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
            if (!di.Exists)
            {
                di.Create();
            }
            SqlCeConnection conn = new SqlCeConnection(m_ConnectionString);
            try
            {
                // The script is read before the engine creates the database, so a missing script
                // throws before any database file is made.
                StreamReader sr = new StreamReader(m_AppPath + "\\DatabaseObjects\\SQLCompact.sql");
                string sql = sr.ReadToEnd();
                sr.Close();
                SqlCeEngine engine = new SqlCeEngine(m_ConnectionString);
                engine.CreateDatabase();
                conn.Open();
                // Batches are separated by a GO line in any letter case ending in CRLF; each
                // separator becomes '%' and the text is split on it, so the script must not
                // contain '%' itself.
                string SQLFixed = sql.Replace("go\r\n", "%").Replace("Go\r\n", "%").Replace("gO\r\n", "%").Replace("GO\r\n", "%");
                string[] SQLStrings = SQLFixed.Split(new char[] { '%' });
                foreach (string str in SQLStrings)
                {
                    // Pieces of two characters or fewer, such as leftover line breaks, are not
                    // run.
                    if (str.Length > 2)
                    {
                        SqlCeCommand cmd = new SqlCeCommand(str, conn);
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception with only the message; the finally
                // still closes the connection, and a database file already created stays, so a
                // later run sees it and skips the script.
                throw (new Exception("Error creating database: " + ex.Message));
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// The connection is left open after filling; the reader is closed once the schema is read.
        /// </summary>
        private dbObjects CreateDBObjectsCE(string SelectString, string PrimaryKey, string tbName)
        {
            SqlCeConnection conn = new SqlCeConnection(m_ConnectionString);
            SqlCeCommand sqlComm = new SqlCeCommand(SelectString, conn);
            SqlCeDataAdapter da = new SqlCeDataAdapter(SelectString, conn);
            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da);

            conn.Open();
            // The key-info reader runs first to obtain the schema table with key columns, and is
            // closed before Fill reuses the same open connection.
            SqlCeDataReader rdr = sqlComm.ExecuteReader(CommandBehavior.KeyInfo);
            DataTable tbSchema = rdr.GetSchemaTable();
            rdr.Close();

            DataTable tbData = new DataTable();
            da.Fill(tbData);
            tbData.TableName = tbName;

            // PrimaryKey must name a column in the select's result.
            tbData.PrimaryKey = new DataColumn[] { tbData.Columns[PrimaryKey] };
            return new dbObjects()
            {
                Adapter = new AdapterCE(da),
                Connection = new ConnectionCE(conn),
                Table = tbData,
                Schema = tbSchema,
            };
        }
        /// <summary>
        /// Opens a new connection for one command and returns the rows-affected count; the finally
        /// closes it even when the command throws, and Close on an already closed connection does
        /// nothing.
        /// </summary>
        private int ExecuteNonQueryCE(string SQLStr)
        {
            SqlCeConnection conn = new SqlCeConnection(m_ConnectionString);
            SqlCeCommand sqlComm = new SqlCeCommand(SQLStr, conn);
            try
            {
                conn.Open();
                int RecsAffected = sqlComm.ExecuteNonQuery();
                conn.Close();
                return RecsAffected;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
        #region MS Access Code
        /// <summary>
        /// Creates the Access database by copying the bundled template .mdb to the Data Source
        /// path; without the template it shows a warning and returns with nothing created.
        /// </summary>
        private void CreateMSAccessDatabase()
        {
            FileInfo fiTemplate = new FileInfo(m_AppPath + "\\DatabaseObjects\\templateMSAccess.mdb");
            if(!fiTemplate.Exists)//If the template doesn't exist, we can't create the database
            {
                System.Windows.Forms.MessageBox.Show("The template MS Access file was not found! It will not be possible to use MS Access as the datasource.", "No MS Access", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                return;
            }
            
            int StartIndex = 0;
            // Same Data Source parsing as the Compact path: a missing key or closing semicolon
            // throws.
            int IndexOfSource = m_ConnectionString.ToLower().IndexOf("source=");
            StartIndex = "source=".Length;
            if (IndexOfSource == -1)
            {
                IndexOfSource = m_ConnectionString.ToLower().IndexOf("source =");
                StartIndex = "source =".Length;
            }
            if (IndexOfSource == -1)
            {
                throw (new Exception("Database source location is invalid!"));
            }
            int IndexOfEnd = m_ConnectionString.IndexOf(";", IndexOfSource + StartIndex);
            if (IndexOfEnd == -1)
            {
                throw (new Exception("Database source location is invalid!"));
            }
            IndexOfSource = IndexOfSource + StartIndex;
            FileInfo fi = new FileInfo(m_ConnectionString.Substring(IndexOfSource, IndexOfEnd - IndexOfSource));
            if (fi.Exists)
            {
                //If the file already exists then we don't need to recreate anything
                return;
            }
            DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
            if (!di.Exists)
            {
                di.Create();
            }
            // Copies without overwrite; the Exists check above means the target is absent here.
            fiTemplate.CopyTo(fi.FullName);
        }
        /// <summary>
        /// The connection is closed after filling, so the returned Connection starts closed; a data
        /// adapter opens a closed connection itself for Update and closes it again.
        /// </summary>
        private dbObjects CreateDBObjectsMSAccess(string SelectString, string PrimaryKey, string tbName)
        {
            OleDbConnection conn = new OleDbConnection(m_ConnectionString);
            OleDbCommand sqlComm = new OleDbCommand(SelectString, conn);
            OleDbDataAdapter da = new OleDbDataAdapter(SelectString, conn);
            OleDbCommandBuilder cb = new OleDbCommandBuilder(da);

            conn.Open();
            OleDbDataReader rdr = sqlComm.ExecuteReader(CommandBehavior.KeyInfo);
            DataTable tbSchema = rdr.GetSchemaTable();

            DataTable tbData = new DataTable();
            da.Fill(tbData);
            tbData.TableName = tbName;
            conn.Close();
            tbData.PrimaryKey = new DataColumn[] { tbData.Columns[PrimaryKey] };
            return new dbObjects()
            {
                Adapter = new AdapterMSAccess(da),
                Connection = new ConnectionMSAccess(conn),
                Table = tbData,
                Schema = tbSchema,
            };
        }

        /// <summary>
        /// Same one-connection-per-command pattern as ExecuteNonQueryCE.
        /// </summary>
        private int ExecuteNonQueryMSAccess(string SQLStr)
        {
            OleDbConnection conn = new OleDbConnection(m_ConnectionString);
            OleDbCommand sqlComm = new OleDbCommand(SQLStr, conn);
            try
            {
                conn.Open();
                int RecsAffected = sqlComm.ExecuteNonQuery();
                conn.Close();
                return RecsAffected;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
        #region MS SQL 2005 Express Code
        /// <summary>
        /// The connection is closed and reopened between reading the schema and Fill, then closed
        /// again, so the returned Connection starts closed.
        /// </summary>
        private dbObjects CreateDBObjectsMSSql(string SelectString, string PrimaryKey, string tbName)
        {
            SqlConnection conn = new SqlConnection(m_ConnectionString);
            SqlCommand sqlComm = new SqlCommand(SelectString, conn);
            SqlDataAdapter da = new SqlDataAdapter(SelectString, conn);
            SqlCommandBuilder cb = new SqlCommandBuilder(da);

            conn.Open();
            SqlDataReader rdr = sqlComm.ExecuteReader(CommandBehavior.KeyInfo);
            DataTable tbSchema = rdr.GetSchemaTable();
            conn.Close();
            conn.Open();
            DataTable tbData = new DataTable();
            da.Fill(tbData);
            tbData.TableName = tbName;
            conn.Close();
            tbData.PrimaryKey = new DataColumn[] { tbData.Columns[PrimaryKey] };
            return new dbObjects()
            {
                Adapter = new AdapterMSSQL(da),
                Connection = new ConnectionMSSQL(conn),
                Table = tbData,
                Schema = tbSchema,
            };
        }

        /// <summary>
        /// Same one-connection-per-command pattern as ExecuteNonQueryCE.
        /// </summary>
        private int ExecuteNonQueryMSSql(string SQLStr)
        {
            SqlConnection conn = new SqlConnection(m_ConnectionString);
            SqlCommand sqlComm = new SqlCommand(SQLStr, conn);
            try
            {
                conn.Open();
                int RecsAffected = sqlComm.ExecuteNonQuery();
                conn.Close();
                return RecsAffected;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
    }
}
