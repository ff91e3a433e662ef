using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace LsDataAccess
{
    /// <summary>
    /// Data access on the SQL Server named by connection string "SelsaRio" (Web.config).
    /// ExecuteNonQuery reports success as bool (true = ran without error, whatever the row count) and keeps the
    /// error in LastException; the query methods throw. Readers keep their connection open until Close().
    /// Between BeginTransaction and Commit/RollBack every call runs on the transaction's connection.
    /// </summary>
    public class TDataAccess : LsDataAccessInterFace
    {
        /// <summary>User limit carried by the licence; 0 = none given (UserLogic.GetInitInfo then uses Method2's).</summary>
        public static int MaxOnlineUsers;

        private SqlConnection m_Connection;
        private SqlTransaction m_Transaction;
        private readonly List<SqlDataReader> m_Readers = new List<SqlDataReader>();

        public Exception LastException { get; private set; }

        // Read once per process: the connection string "SelsaRio" of Web.config (App.config outside the web host).
        private static readonly string m_ConnectString = ConfigurationManager.ConnectionStrings["SelsaRio"].ConnectionString;

        public string GetConnectString()
        {
            return m_ConnectString;
        }

        private SqlCommand Prepare(SqlCommand cmd, out SqlConnection own)
        {
            own = null;
            if (m_Transaction != null)
            {
                cmd.Connection = m_Connection;
                cmd.Transaction = m_Transaction;
            }
            else
            {
                own = new SqlConnection(GetConnectString());
                own.Open();
                cmd.Connection = own;
            }
            return cmd;
        }

        public bool ExecuteNonQuery(string strSql)
        {
            return ExecuteNonQuery(new SqlCommand(strSql));
        }

        public bool ExecuteNonQuery(SqlCommand cmd)
        {
            SqlConnection own = null;
            try
            {
                Prepare(cmd, out own).ExecuteNonQuery();
                LastException = null;
                return true;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
            finally
            {
                if (own != null) own.Close();
            }
        }

        public object ExecuteScalar(string strSql)
        {
            SqlConnection own = null;
            try
            {
                return Prepare(new SqlCommand(strSql), out own).ExecuteScalar();
            }
            finally
            {
                if (own != null) own.Close();
            }
        }

        public DataSet ExecuteWithQuery(string strSql)
        {
            SqlConnection own = null;
            DataSet ds = new DataSet();
            try
            {
                new SqlDataAdapter(Prepare(new SqlCommand(strSql), out own)).Fill(ds);
            }
            finally
            {
                if (own != null) own.Close();
            }
            return ds;
        }

        /// <summary>The reader's connection stays open until the reader is closed or Close() is called.</summary>
        public SqlDataReader ExecuteReader(string strSql)
        {
            SqlConnection own = null;
            SqlDataReader dr;
            try
            {
                SqlCommand cmd = Prepare(new SqlCommand(strSql), out own);
                dr = own == null ? cmd.ExecuteReader() : cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                if (own != null) own.Close();
                throw;
            }
            m_Readers.Add(dr);
            return dr;
        }

        /// <summary>Closes the readers handed out; a pending transaction stays open.</summary>
        public void Close()
        {
            foreach (SqlDataReader dr in m_Readers)
            {
                if (!dr.IsClosed) dr.Close();
            }
            m_Readers.Clear();
        }

        public void BeginTransaction()
        {
            m_Connection = new SqlConnection(GetConnectString());
            m_Connection.Open();
            m_Transaction = m_Connection.BeginTransaction();
        }

        public void Commit()
        {
            EndTransaction(true);
        }

        public void RollBack()
        {
            EndTransaction(false);
        }

        private void EndTransaction(bool commit)
        {
            if (m_Transaction == null) return;
            Close();
            try
            {
                if (commit) m_Transaction.Commit(); else m_Transaction.Rollback();
            }
            finally
            {
                m_Transaction = null;
                m_Connection.Close();
                m_Connection = null;
            }
        }

        #region licence
        // The licence file App_Data/SelsaRio.lic holds the vendor's encoded lines: line 1 the authorised date
        // (Method1), line 2 the module line (Method2). This build has no decoder for them, so Method4 accepts
        // no date and UserLogic.GetInitInfo refuses; with no file both lines are empty and it refuses as well.
        private static string LicenceLine(int index)
        {
            string strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "SelsaRio.lic");
            string[] lines = File.Exists(strFile) ? File.ReadAllLines(strFile) : new string[0];
            return index < lines.Length ? lines[index] : "";
        }

        /// <summary>Authorised date as stored in the licence file ("" without licence).</summary>
        public string Method1()
        {
            return LicenceLine(0);
        }

        /// <summary>Module / user-limit line as stored in the licence file ("" without licence).</summary>
        public string Method2()
        {
            return LicenceLine(1);
        }

        /// <summary>&lt;0 refused, 0 time-limited, &gt;0 unlimited. The stored date is encoded and not decoded here: refused.</summary>
        public int Method4(string strDate)
        {
            return -1;
        }
        #endregion
    }
}
