/*
 * Builds an SQL WHERE fragment matching resumes by location: a partial match on the chosen
 * location text, OR-ed with exact matches on each named direct child of that location code in
 * BM_AB.
 */
using System;
using System.Data.SqlClient;
using SelsaRio.Entity;
using LsDataAccess;
namespace SelsaRio.Logic
{
	public partial class JobOrderLogic : BaseLogic
	{

		/// <summary>
		/// 根据所选择的市,获取此市及所有下级的市
		/// </summary>
		private string GetAllChildCity(string strLocation, string strLocationText)
		{
			TDataAccess td = new TDataAccess();
			string sql = "";
			string strWhere = "";
			strWhere = "ZPResumeInfo.A0112 like '%" + EscapeSqlText(strLocationText) + "%' ";
			sql = "select isnull(MC0000,'') MC0000 from BM_AB where parentbm='" + EscapeSqlText(strLocation) + "'";
			SqlDataReader sqlDataReader = td.ExecuteReader(sql);
			while (sqlDataReader.Read())
			{
				// Blank child names are skipped so no empty exact-match clause gets added.
				if (sqlDataReader["MC0000"].ToString().Trim() != "")
				{
					strWhere = strWhere + " or ZPResumeInfo.A0112='" + EscapeSqlText(sqlDataReader["MC0000"].ToString()) + "' ";
				}
			}
			sqlDataReader.Close();
			td.Close();
			return strWhere;
		}

		/// <summary>
		/// Doubles single quotes so values stay inside quoted SQL literals; null passes through
		/// unchanged.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			if (value == null)
			{
				return null;
			}
			return value.Replace("'", "''");
		}
	}
}
