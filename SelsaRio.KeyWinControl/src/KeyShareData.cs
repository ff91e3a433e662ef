/*
 * Keeps process-wide caches of three lookup tables (ySysTables, ySysColumns and B01). Each cache
 * is filled by a query on first request and reused by every instance after that. The clear methods
 * set a cache back to null, so the next request queries again. The column lookups give the cached
 * ySysColumns data and a user ID to TSqlBuilder; one of them also hands back the builder's
 * ResultSql, which KeyDataPanel runs. A file-reading helper reads a whole file into a byte array
 * up to a size limit.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

using LsDataAccess;
using LsHrBusiness.LsPublic;
using System.Data;

namespace SelsaRio.KeyWinControl
{
	/// <summary>
	/// KeyShareData
	/// </summary>
	public class KeyShareData
	{
		/// <summary>
		/// Static, so all instances share these caches until they are cleared.
		/// </summary>
		private static System.Data.DataSet _SystemTables;
		private static System.Data.DataSet _SysDataSet;
        private static System.Data.DataSet _SysDeptCode;

        public KeyShareData()
		{
		}

		/// <summary>
		/// 读取文件内容
		/// </summary>
        public static bool GetFileBuffer(string strFile, ref byte[] fileBuffer)
        {
            try
            {
                using (FileStream r = System.IO.File.OpenRead(strFile))
                {
                    // 文件大小限制10M左右
                    if (r.Length > 11648898)
                    {                    return false;                }

                    fileBuffer = new byte[r.Length];
                    r.Read(fileBuffer, 0, Convert.ToInt32(r.Length));
                    r.Close();
                }

                return true;
            }
            catch
            {                return false;            }
        }

		/// <summary>
		/// 读取表结构
		/// </summary>
        public static DataSet GetySysTables()
        {
            // Filled on first call only; later calls return the same DataSet without querying.
            if (KeyShareData._SystemTables == null)
            {
                TDataAccess doa1 = new TDataAccess();
                KeyShareData._SystemTables = doa1.ExecuteWithQuery("select * from ySysTables");
                doa1.Close();
            }
            return KeyShareData._SystemTables;
        }

		/// <summary>
		/// 取得数据结构
		/// </summary>
		public static DataSet GetSystemData()
        {
            if (_SysDataSet == null)
            {
                TDataAccess doa1 = new TDataAccess();
                // Sorted by table, then by group with NULL groups replaced by a fixed literal,
                // then by ColOrder, so TSqlBuilder gets each table's columns together.
                string sql = "select * from ySysColumns order by TableName,isnull(ColGroup,'坐坐坐坐坐坐'),ColOrder";
                KeyShareData._SysDataSet = doa1.ExecuteWithQuery(sql);
            }
            return KeyShareData._SysDataSet;
        }

		/// <summary>
		/// 清除系统数据结构对象
		/// </summary>
		public static void ClearSystemData()
		{
			try 
			{
				// The next GetSystemData call reloads ySysColumns from the database.
				KeyShareData._SysDataSet = null;
			}			
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// 读取全部的部门信息
		/// </summary>
		public DataSet GetDeptCode()
        {
            // The method is an instance method, but the cache it fills is static and shared.
            if (KeyShareData._SysDeptCode == null)
            {
                TDataAccess doa1 = new TDataAccess();
                KeyShareData._SysDeptCode = doa1.ExecuteWithQuery("select * from B01 order by Dept_Code");
            }
            return KeyShareData._SysDeptCode;
        }

		/// <summary>
		/// 清除部门信息
		/// </summary>
		public static void ClearDeptCode()
		{
			_SysDeptCode = null;
		}

		/// <summary>
		/// 取得SQL语句返回的字段信息
		/// </summary>
		public ArrayList GetColumnsInfo(string CommandText,int UserID)
		{
			TDataAccess da = new TDataAccess();
			string ConnectString = da.GetConnectString();
			TSqlBuilder oSql = new TSqlBuilder(GetSystemData(),UserID,ConnectString);
			return oSql.GetColumnsInfo(CommandText);
		}
		public ArrayList GetColumnsInfo(string CommandText,bool CustomOrder,int UserID)
		{
			TDataAccess da = new TDataAccess();
			string ConnectString = da.GetConnectString();
			TSqlBuilder oSql = new TSqlBuilder(GetSystemData(),UserID,ConnectString);
			return oSql.GetColumnsInfo(CommandText,CustomOrder);
		}
		
		/// 获取字段根据公式计算
        public void GetColumnsInfoAndFormatSql(int UserID, string strConnectString, string CommandText, bool CustomOrder
                                , ref ArrayList FFields, ref string FResultSql)
        {
            // The connection string comes from the caller here, not from a new TDataAccess.
            TSqlBuilder oSql = new TSqlBuilder(GetSystemData(),UserID, strConnectString);
            FFields = oSql.GetColumnsInfo(CommandText,CustomOrder);
            // Read from the builder after GetColumnsInfo has run on it.
            FResultSql = oSql.ResultSql;
		}
	}
}
