/*
 * Turns a URL-style query string into one saved résumé filter row. Each name=value pair is
 * checked: known names fill a pair of columns, and the other pairs are gathered into one string
 * stored in F26. When findtype and userid are both set, the user's rows in
 * QuickResumeFilterMasterUser are deleted and one new row is written. Otherwise a named row is
 * inserted into QuickResumeFilterMaster. The result holds a success flag and the new identity
 * value, or 0.
 */
using System;

using SelsaRio.UI.Model;
using SelsaRio.Logic;
using LsDataAccess;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
	//////////////////  FilterLogic ResultList结果集过滤器 begin  /////////////////////////
	public partial class FilterLogic : BaseLogic
	{

		/// <summary>
		/// Doubles each single quote so the text can go inside a SQL string literal, for example
		/// O'Neil becomes O''Neil.
		/// </summary>
		private static System.String SqlText(System.Object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public System.Object AddCandidateQueryFilter(dynamic data)
		{ 
			// fs collects the column names, vs collects their values in the same order, and urlstr
			// collects the query pairs that have no column of their own.
			TDataAccess da = new TDataAccess();		
			System.String strSQL = ""; 
			String fs = "";
			String vs = "";
			String urlstr = "";

			// With an empty query in user mode, the user's saved row is deleted and nothing is
			// inserted. Any exception thrown here, such as from a member missing on the dynamic
			// object, is discarded and parsing goes on.
			try
			{
				if (data.query == null || data.query == "")
				{
					if (data.findtype != null && data.userid != null)
					{
						strSQL = "delete from QuickResumeFilterMasterUser where UserID='" + SqlText((System.Object)data.userid) + "'";
						da.ExecuteNonQuery(strSQL);
						return new an<System.Boolean, System.Int32>(true, 0);
					}
				}
			}
	        catch (System.Exception e)
	        {
	        }

			String query = data.query.ToString();

			// Only pieces with an '=' after their first character are used. A piece with no '=',
			// or one that starts with '=', is skipped.
			String[] srs = query.Split('&');
			for (System.Int32 i = 0; i < srs.Length; i++)
			{
				String str = srs[i];
				System.Int32 idx = str.IndexOf("=");
				if (idx > 0)
				{
					// The value is everything after the first '=', with its quotes doubled. For
					// example, dept=R'D gives the name dept and the value R''D.
					System.String value = str.Substring(idx + 1, str.Length-1 - idx).Replace("'", "''") ;
					System.String name = str.Substring(0, idx) ;
					// Each known name adds two columns, Fn with the quoted value and FnC with 1.
					// For example, mpc=5&gender=M gives fs "F1,F1C,F7,F7C," and vs "'5',1,'M',1,".
					if (name == "mpc")
					{
						fs = (fs + "F1,F1C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "education__eq")
					{
						fs = (fs + "F3,F3C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "dept" )
					{
						fs = (fs + "F4,F4C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "company_name")
					{
						fs = (fs + "F5,F5C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "company_industry")
					{
						fs = (fs + "F6,F6C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "gender")
					{
						fs = (fs + "F7,F7C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "tags")
					{
						fs = (fs + "F8,F8C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "location")
					{
						fs = (fs + "F9,F9C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "english_level__eq")
					{
						fs = (fs + "F10,F10C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "city_id")
					{
						fs = (fs + "F11,F11C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "title")
					{
						fs = (fs + "F12,F12C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "note")
					{
						fs = (fs + "F13,F13C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "keyword")
					{
						// Full-width commas in the keyword are changed to ASCII commas before it
						// is stored.
						fs = (fs + "F15,F15C," );
						vs = (vs + "'" + value.Replace("，" , ",") + "'" + ",1," );
					}
					else if (name == "company_industry")
					{
						fs = (fs + "F16,F16C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "company_industry")
					{
						fs = (fs + "F16,F16C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "function_name" )
					{
						fs = (fs + "F17,F17C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "function_id")
					{
						fs = (fs + "F18,F18C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "status__eq")
					{
						fs = (fs + "F19,F19C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "addedBy__eq")
					{
						fs = (fs + "F20,F20C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "owner__eq")
					{
						fs = (fs + "F21,F21C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "lastUpdateDate__today")
					{
						// For this name, the name itself is stored, not its value.
						fs = (fs + "F22,F22C," );
						vs = (vs + "'" + name + "'" + ",1," );
					}
					else if (name == "folder_id" )
					{
						fs = (fs + "F23,F23C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "school__icontains")
					{
						fs = (fs + "F24,F24C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "birthday")
					{
						fs = (fs + "F25,F25C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "name" )
					{
						fs = (fs + "F27,F27C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "mobile" )
					{
						fs = (fs + "F28,F28C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "nationality")
					{
						fs = (fs + "F29,F29C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "lastUpdateDate__today" || name == "lastUpdateDate__this_week" || name == "lastUpdateDate__this_month" || name == "lastUpdateDate__three_days_ago" || name == "lastUpdateDate__one_week_ago" || name == "lastUpdateDate__one_month_ago" || name == "lastUpdateDate__three_months_ago" || name == "lastUpdateDate__six_months_ago" || name == "lastUpdateDate__one_year_ago")
					{
						// For a date-range name, the chosen name itself is stored in F30.
						fs = (fs + "F30,F30C," );
						vs = (vs + "'" + name + "'" + ",1," );
					}
					else if (name == "company_industry_name")
					{
						fs = (fs + "F31,F31C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "education__eq_text")
					{
						fs = (fs + "F32,F32C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "location_text")
					{
						fs = (fs + "F33,F33C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name == "job")
					{
						fs = (fs + "F34,F34C," );
						vs = (vs + "'" + value + "'" + ",1," );
					}
					else if (name.Trim() != "" && value.Trim() != "")
					{
						// Salary bounds are kept only when TWebShareData.IsNum accepts the value.
						// They are divided by 10000 with integer division, so
						// annualSalary__gte=250000 becomes annualSalary__gte=25&.
						if (name == "annualSalary__gte" || name == "annualSalary__lte")
						{
							if (TWebShareData.IsNum(value))
							{
								urlstr += name + "=" + Convert.ToString(int.Parse(value) / 10000) + "&";
							}
						}
						else if (name.Trim() != "ordering" && name.Trim() != "team_type" && name.Trim() != "paginate_by" && name.Trim() != "QuickFilterMasterID" && name.Trim() != "location_text" && name.Trim() != "user_text" && name.Trim() != "QuickResumeFilterMasterID" && name.Trim() != "city_text" && name.Trim() != "user_type" && name.Trim() != "page" && name.Trim() != "phoneType" && name.Trim() != "tableType" && name.Trim() != "user_id" && name.Trim() != "byfilter")
						{
							urlstr += str + "&";
						}
						else
						{
							// user_type and user_id are kept only as a pair. The check looks for
							// the other name anywhere in the whole query text.
							if (name.Trim() == "user_type")
							{
								if (query.IndexOf("user_id") >= 0)
								{
									urlstr += str + "&";
								}
							}
							else if (name.Trim() == "user_id")
							{
								if (query.IndexOf("user_type") >= 0)
								{
									urlstr += str + "&";
									if (urlstr.IndexOf("user_text") < 0)
									{
										if (value.Trim() != "")
										{
											if (TWebShareData.IsNum(value))
											{
												// When user_text is not already in the collected
												// string, a display value looked up from the numeric
												// user_id is added.
												urlstr += "user_text=" + GlobalView.GetChineseA0101byA0188(value) + "&";
											}
										}

									}
								}
							}
						}

					}
				}

			}


			// The collected string keeps its trailing '&' and is stored in column F26.
			if (urlstr.Trim() != "")
			{
				fs = (fs + "F26,F26C," );
				vs = (vs + "'" + SqlText(urlstr.Trim()) + "'" + ",1," );

			}
			// If nothing maps to a column, user mode still clears the user's row and reports true
			// with 0. Any other call reports false with 0.
			if (fs.Trim() == "")
			{
				if (data.findtype != null && data.userid != null)
				{
					strSQL = "delete from QuickResumeFilterMasterUser where UserID='" + SqlText((System.Object)data.userid) + "'";
					da.ExecuteNonQuery(strSQL);
					return new an<System.Boolean, System.Int32>(true, 0);
				}
			    return new an<System.Boolean, System.Int32>(false,0);
			}

			// Removes the trailing comma that each append leaves behind.
			fs = fs.Substring(0, fs.Length-1);
			vs = vs.Substring(0, vs.Length-1);


			// This value is written into QVisible for rows in QuickResumeFilterMaster.
			System.Int32 QParent = 1;

			if (data.findtype != null && data.userid != null)
			{
				// The delete and the insert run as one batch, so the user's earlier rows are
				// replaced by the new row. The new row has an empty QName, QVisible set to 0 and
				// ParentBM set to 'ROOT'.
				strSQL = (  @"delete from QuickResumeFilterMasterUser where UserID='" + SqlText((System.Object)data.userid) + "'" );
				strSQL += (	@" insert into QuickResumeFilterMasterUser (UserID,QName,QVisible,QCreDate,QType,ParentBM," + fs + ") " + "values ('" + SqlText((System.Object)data.userid) + "','',0,getdate(),1,'ROOT'," + vs + ")" + "; select @@IDENTITY" );
			}
			else
			{
				// QName comes from data.name with its quotes doubled. user.UserID is written
				// without quotes as QCreUser.
				strSQL = ("insert into QuickResumeFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + fs + ") values ('" + SqlText((System.Object)data.name) + "'," + QParent.ToString() + "," + user.UserID.ToString() + ",getdate(),1,'ROOT'," + vs + "); select @@IDENTITY" );
			}
			
			// The trailing select @@IDENTITY makes ExecuteScalar return the new row's identity,
			// which is parsed as an int. A null result reports false with 0.
			System.Object objID = da.ExecuteScalar(strSQL);
			if (objID != null)
			{
				return new an<System.Boolean, System.Int32>(true, int.Parse(objID.ToString()) );
			}
			else
			{
				return new an<System.Boolean, System.Int32>(false,0);
			}
		 
		}

	}
}
