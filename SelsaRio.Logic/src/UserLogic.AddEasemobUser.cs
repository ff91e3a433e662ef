/*
 * Inserts a row into KeyEasemobUser from a dynamic payload and returns the new identity in a
 * BaseEntity, after rejecting a missing mobile number or one that is already stored. Each value
 * passes through EscapeSqlLiteral before being concatenated into the SQL text.
 */
using System;
using System.Data;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using LsDataAccess;
using System.Runtime.Caching;

namespace SelsaRio.Logic
{
	public partial class UserLogic : BaseLogic
	{
		public BaseEntity<string, string> AddEasemobUser(dynamic data)
		{
			TDataAccess tDataAccess = new TDataAccess();
			string text = "";
			// Only a payload without an id inserts; when id is set, the method returns success
			// with empty data and runs no query.
			if (data.id == null)
			{
				if (data.CMobile != null && data.CMobile != "")
				{
					text = "select count(1) from KeyEasemobUser where CMobile='" + EscapeSqlLiteral(data.CMobile) + "'";
					if (int.Parse(tDataAccess.ExecuteScalar(text).ToString()) > 0)
					{
						return new BaseEntity<string, string>
						{
							status = false,
							data = "",
							message = "手机号已经存在"
						};
					}
				}
				else
				{
					// A null or empty mobile number gets the same failure message as a duplicate
					// one.
					return new BaseEntity<string, string>
					{
						status = false,
						data = "",
						message = "手机号已经存在"
					};
				}
				// The trailing SELECT @@IDENTITY makes ExecuteScalar return the new row's identity
				// value.
				text = string.Concat(new object[]
				{
					"insert into KeyEasemobUser (CMobile,PW,CName,CCompany,CDuty)  values ('",
					EscapeSqlLiteral(data.CMobile),
					"','",
					EscapeSqlLiteral(data.CPW),
					"','",
					EscapeSqlLiteral(data.CName),
					"','",
					EscapeSqlLiteral(data.CCompany),
					"','",
					EscapeSqlLiteral(data.CDuty),
					"'); SELECT @@IDENTITY "
				});
				object obj = tDataAccess.ExecuteScalar(text);
				// A null or DBNull identity yields status false with empty data.
				if (Convert.IsDBNull(obj) || obj == null)
				{
					return new BaseEntity<string, string>
					{
						status = false,
						data = "",
						message = "操作成功"
					};
				}
				return new BaseEntity<string, string>
				{
					status = true,
					data = obj.ToString(),
					message = "操作成功"
				};
			}
			return new BaseEntity<string, string>
			{
				status = true,
				data = "",
				message = "操作成功"
			};
		}

		/// <summary>
		/// Doubles single quotes, so O'Neil becomes O''Neil inside a quoted literal; null becomes
		/// an empty string.
		/// </summary>
		private static string EscapeSqlLiteral(object value)
		{
			if (value == null)
			{
				return "";
			}
			return value.ToString().Replace("'", "''");
		}
	}
}
