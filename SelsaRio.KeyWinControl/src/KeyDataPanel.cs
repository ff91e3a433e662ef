/*
 * Builds the field list for a record edit panel. CreateControls saves the user ID, record ID,
 * update tables and layout settings in fields. GetFieldList then asks KeyShareData for column
 * descriptions and a query, runs it, and copies the first row's values into each field's
 * ColDefault. InitControls runs OnBeforeEditorCreate, which changes defaults and ColVisible by
 * table and by whether the record is new. OnBeforeEditorCreate reads UpdateTables[0] and
 * FieldList, so CreateControls must have set both before it is called.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

using LsDataAccess;
using LsHrBusiness.DBStruct;

namespace SelsaRio.KeyWinControl
{
	/// <summary>
	/// 更新表结构,用于保存数据时使用
	/// </summary>
	[Serializable]
	public struct TUpdateTable
	{
		/// <summary>
		/// Compared trimmed and upper-cased against fixed names in OnBeforeEditorCreate; only the
		/// first array entry is checked there.
		/// </summary>
		public string TableName;
		public string UpdateCondition;

		public TUpdateTable(string ATable,string ACondition)
		{
			TableName = ATable;
			UpdateCondition = ACondition;
		}
	}

	[Serializable]
	/// <summary>
	/// 编辑界面结构
	/// </summary>
	public struct TDataPanelInterface
	{
		public int TableWidth;  // 编辑界面的总宽度
		public int RowHeight;   // 每一行的高度
		public int ColsInRow;   // 每一行字段的列数
		public bool CustomOrder;  // 使用自动定制的顺序
		public bool Enabled;      // 界面是否可用
		public bool AllowColGroup; // 检查字段组

		/// <summary>
		/// Leaves CustomOrder and AllowColGroup false and Enabled true.
		/// </summary>
		public TDataPanelInterface(int ATableWidth,int ARowHeight,int AColsInRow)
		{
			TableWidth = ATableWidth;
			RowHeight = ARowHeight;
			ColsInRow = AColsInRow;
			CustomOrder = false;
			Enabled = true;
            this.AllowColGroup = false;
		}

		public TDataPanelInterface(int ATableWidth, int ARowHeight, int AColsInRow,bool ACustomOrder)
		{
			TableWidth = ATableWidth;
			RowHeight = ARowHeight;
			ColsInRow = AColsInRow;
			CustomOrder = ACustomOrder;
			Enabled = true;
            this.AllowColGroup = false;
		}

		/// <summary>
		/// Fixed layout of 700 wide, rows 25 high and 2 fields per row; only the order and enabled
		/// flags come from the caller.
		/// </summary>
		public TDataPanelInterface(bool ACustomOrder, bool AEnabled)
		{
			TableWidth = 700;
			RowHeight = 25;
			ColsInRow = 2;
			CustomOrder = ACustomOrder;
			Enabled = AEnabled;
            this.AllowColGroup = false;
        }

        public TDataPanelInterface(bool ACustomOrder, bool AEnabled,bool AAllowColGroup)
        {
            TableWidth = 700;
            RowHeight = 25;
            ColsInRow = 2;
            CustomOrder = true;
            Enabled = AEnabled;
            this.AllowColGroup = AAllowColGroup;
        }
	}

	/// <summary>
	/// 数据编辑面板
	/// </summary>
	public class KeyDataPanel
    {
        public string SoftLanguage = "zh-cn";
        
        /// <summary>
        /// Used as the default value for creator columns on new records, and passed on to the
        /// column lookup.
        /// </summary>
        private int _UserID;
		/// <summary>
		/// Zero means a new record: OnBeforeEditorCreate fills creation defaults only in that case
		/// and skips the database lookup.
		/// </summary>
		private int _ID;
		/// <summary>
		/// Only element 0 is read, so it must hold at least one entry before OnBeforeEditorCreate
		/// runs.
		/// </summary>
		private TUpdateTable[] UpdateTables;
		/// <summary>
		/// In the code shown, only CustomOrder is read, and it is passed to the column lookup.
		/// </summary>
		private TDataPanelInterface PanelInterface;
		/// <summary>
		/// Elements are TDBField. The list stays null until GetFieldList reaches its end without
		/// returning early.
		/// </summary>
		public ArrayList FieldList;
		private bool FAbort = false;

		public KeyDataPanel()
		{
            //
            //构造函数 
            //
		}

		// 根据配置找到更新的表名和更新条件
		public ArrayList CreateControls(int UserID,string CommandText, 
			TUpdateTable[] AUpdateTables, TDataPanelInterface APanelInterface,int ID)
		{
			// These must be set before GetFieldList, which reads _UserID and
			// PanelInterface.CustomOrder.
			_UserID = UserID;
			_ID = ID;
			UpdateTables = AUpdateTables;
			PanelInterface = APanelInterface;

			// False only when the query returns no reader; the caller then gets null and no rules
			// are applied.
			if (!GetFieldList(CommandText))
				return null;
			
			// Changes the TDBField objects in place, so the returned list already holds the
			// adjusted defaults and visibility.
			InitControls();
			return FieldList;
		}

        /// <summary>
        /// 在编辑创建时判断程序的合法性
        /// </summary>
        public void OnBeforeEditorCreate()
        {
            #region 客户基本表
            // Only the first entry of UpdateTables picks the rule set. The name is trimmed and
            // upper-cased, so "keycustomer " also matches.
            if (UpdateTables[0].TableName.Trim().ToUpper() == "KEYCUSTOMER")
            {
                // 重置客户的字段显示
                foreach (TDBField f in FieldList)
                {
                    // Names are lower-cased but not trimmed in this branch, so a name with padding
                    // does not match here.
                    if (f.ColName.ToLower() == "ccreater")
                    {
                        if (_ID == 0)
                        {
                            // Only new records get the current user as creator; an existing record
                            // keeps the value loaded by GetFieldList.
                            f.ColDefault = _UserID.ToString();
                        }
                        f.ColVisible = 2;
                        continue;
                    }
                    else if (f.ColName.ToLower() == "ctime")
                    {
                        if (_ID == 0)
                        {
                            // DateTime.Today has no time of day, so the string always ends in
                            // 00:00:00.
                            f.ColDefault = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        f.ColVisible = 2;
                        continue;
                    }
                    else if (f.ColName.ToLower() == "lastdate" || f.ColName.ToLower() == "lastls")
                    {
                        // Hidden for both new and existing records.
                        f.ColVisible = 0;
                        continue;
                    }
                    else if (f.ColName.ToLower() == "share" && _ID == 0)
                    {
                        f.ColDefault = "1";
                        continue;
                    }
                    else if (f.ColName.ToLower() == "cno" && _ID == 0)
                    {
                        // A 14-digit timestamp to the second. Two new clients created in the same
                        // second get the same value.
                        f.ColDefault = DateTime.Now.ToString("yyyyMMddHHmmss");
                        continue;
                    }
                }
            }
            #endregion
            #region 猎头项目基本表
            else if (UpdateTables[0].TableName.Trim().ToUpper() == "KEYPROJECT")
            {
                // Creator, creation time and status defaults are applied only when creating a
                // project.
                if (_ID == 0)
                {
                    foreach (TDBField f in FieldList)
                    {
                        if (f.ColName.ToLower().Trim() == "pcreater")
                        {
                            f.ColDefault = _UserID.ToString();
                        }
                        else if (f.ColName.ToLower().Trim() == "pcreatetime")
                        {
                            // The parameterless ToString uses the current culture's format, not
                            // the fixed pattern used in the other branches.
                            f.ColDefault = DateTime.Now.ToString();
                        }
                        else if (f.ColName.ToLower().Trim() == "pstatus")
                        {
                            f.ColDefault = "0";
                        }
                    }
                }

                // 记录级别的数据权限控制,取决于字段设置是否可用
                foreach (TDBField f in FieldList)
                {
                    // 隐藏费用的财务数据信息
                    if (f.ColName.ToLower().Trim() == "pcustomer" || f.ColName.ToLower().Trim() == "f5" || f.ColName.ToLower().Trim() == "pga0101"
                        || f.ColName.ToLower().Trim() == "status1" || f.ColName.ToLower().Trim() == "cccnt" || f.ColName.ToLower().Trim() == "cvcnt"
                        || f.ColName.ToLower().Trim() == "iv1cnt" || f.ColName.ToLower().Trim() == "recnt" || f.ColName.ToLower().Trim() == "iv3cnt"
                        || f.ColName.ToLower().Trim() == "iv4cnt" || f.ColName.ToLower().Trim() == "lycnt")
                    {
                        f.ColVisible = 0;
                        continue;
                    }
                    // 隐藏系统数据维护信息
                    else if (f.ColName.ToLower().Trim() == "pcreater" || f.ColName.ToLower().Trim() == "pcreatetime")
                    {
                        f.ColVisible = 2;
                        continue;
                    }
                }

                // 如果是猎头项目则需要控制费用相关的参考数
                if (this._ID != 0)
                {
                    // Runs only for saved projects, because a new record has no row to read the
                    // flag from.
                    TDataAccess da = new TDataAccess();
                    string sql = "select IsHaoLieYou from KeyProject where ID=" + this._ID.ToString();
                    object obj = da.ExecuteScalar(sql);
                    // A missing row (null) and a NULL column (DBNull) both leave pmoney and ppay
                    // as they were; only the text "1" sets them to 2.
                    if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() == "1")
                    {
                        foreach (TDBField f in FieldList)
                        {
                            if (f.ColName.ToLower().Trim() == "pmoney" || f.ColName.ToLower().Trim() == "ppay")
                            {
                                f.ColVisible = 2;
                            }
                        }
                    }
                }
            }
			#endregion
            #region 简历信息的数据控制
            else if (UpdateTables[0].TableName.Trim().ToUpper() == "ZPRESUMEINFO")
            {
                // 设置系统间结点数据权限控制
                foreach (TDBField f in FieldList)
                {
                    // 隐藏简历信息相关的字段
                    if (f.ColName.ToLower() == "a0110" || f.ColName.ToLower() == "f4"
                            || f.ColName.ToLower() == "resumeflag" || f.ColName.ToLower() == "modifyuser")
                    {
                        f.ColVisible = 0;
                        continue;
                    }
                }

                // 1 新建简历；2 编辑简历；
                int OptionsFlag = 1;
                // Any nonzero ID counts as editing an existing resume.
                if (this._ID != 0)
                    OptionsFlag = 2;

				#region 区分两种不同的选项状态 1 新建简历；2 编辑简历
				// OptionsFlag is only ever 1 or 2 here, so the block runs for both new and
				// existing resumes.
				if (OptionsFlag == 1  || OptionsFlag == 2)
                {
                    // 为新建和编辑简历设置字段值
                    foreach (TDBField f in FieldList)
                    {
                        if (f.ColName.ToLower() == "cvstatus")
                        {
                            if (OptionsFlag == 1)
                                f.ColDefault = "想看机会";

                        }
                        else if (f.ColName.ToLower() == "status")
                        {
                            // Status is set to 2 in both cases, but its default of "0" is set only
                            // for a new resume.
                            if (OptionsFlag == 1)
                            {
                                f.ColDefault = "0";
                                f.ColVisible = 2;
                            }
                            else if (OptionsFlag == 2)
                            {
                                f.ColVisible = 2;
                            }
                        }
                        else if (OptionsFlag == 1 && (f.ColName.ToLower() == "folderid"))
                        {
                        }
                        else if (f.ColName.ToLower() == "creuser")
                        {
                            // The creator is hidden when editing, and shown as 2 with the current
                            // user as default when creating.
                            if (OptionsFlag == 2)
                            {
                                f.ColVisible = 0;
                            }
                            else if (OptionsFlag == 1)
                            {
                                f.ColDefault = _UserID.ToString();
                                f.ColVisible = 2;
                            }
                        }
                        else if (f.ColName.ToLower() == "a0110" || f.ColName.ToLower() == "f4"
                            || f.ColName.ToLower() == "resumeflag")
                        {
                            f.ColVisible = 0;
                        }
                        else if (f.ColName.ToLower() == "readflag")
                        {
                            // Hidden whether the resume is new or edited.
                            f.ColVisible = 0;
                        }
                        else if (f.ColName.ToLower() == "f1")
                        {
                            f.ColVisible = 0;
                        }
                        else if (f.ColName.ToLower() == "f2" || f.ColName.ToLower() == "px1")
                        {
                            f.ColVisible = 0;
                        }
                        else if (f.ColName.ToLower() == "rdate" && OptionsFlag == 1)
                        {
                            // The received date is filled only for new resumes, so an edited
                            // resume keeps its stored date.
                            f.ColDefault = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else if (f.ColName.ToLower() == "a0117")
                        {
                            // Set on every open, new or edited, so it replaces any value loaded
                            // from the record.
                            f.ColDefault = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                }
				#endregion
            }
            #endregion
        }

		/// <summary>
		/// 根据字段结构创建控件
		/// </summary>
		private void InitControls()
        {
            // Guards against a direct call before GetFieldList has assigned the list.
            if (FieldList == null) return;

            // The rules must run first so that the visibility they set is included in the count
            // below.
            OnBeforeEditorCreate();

			// 计算编辑界面整个布局信息和列宽
			int visibleCnt = 0;

			// Only fields with both ColVisible and ColRight of at least 1 are counted; fields set
			// to 0 by the rules are left out.
			foreach (TDBField f in FieldList)
			{
				// 不可用或者不可见将不显示出来
				if (f.ColVisible >= 1 && f.ColRight >= 1)
				{
                    if (f.ColNull == 0 && f.EditFormat != "")
                        f.ColNull = 0;

                    visibleCnt++;
				}
			}
		}

		/// <summary>
		/// 读取字段结构和当前记录的字段值
		/// </summary>
		private bool GetFieldList(string CommandText)
		{
			// KeyShareData builds the column descriptions and the query to run from the cached
			// ySysColumns data and the user ID.
			KeyShareData oShare = new KeyShareData();
			ArrayList fields = new ArrayList();
			string resultSql = "";
			oShare.GetColumnsInfoAndFormatSql(_UserID, new TDataAccess().GetConnectString(), CommandText,
				PanelInterface.CustomOrder, ref fields, ref resultSql);

			TDataAccess da = new TDataAccess();
			SqlDataReader dr = da.ExecuteReader(resultSql);
			try
			{
				// The finally block still closes the connection on this early return, and
				// FieldList stays unchanged.
				if (dr == null)
					return false;

				// Only the first row is used. If there is no row, fields keep the builder's
				// defaults and the method still returns true.
				if (dr.Read())
				{
					for (int idx = 0; idx < fields.Count; idx++)
					{
						TDBField f = (TDBField)fields[idx];
						// The upper-cased, trimmed copy is written back to EditFormat only when a
						// placeholder is replaced.
						string format = f.EditFormat.ToUpper().Trim();

						// 替换编辑格式中引用的字段值
						int start = format.IndexOf("{");
						int end = format.IndexOf("}");
						if (start >= 0 && end > start)
						{
							try
							{
								string key = format.Substring(start + 1, end - start - 1);
								string val = dr[key].ToString();
								key = format.Substring(start, end - start + 1);
								format = format.Replace(key, val);
								f.EditFormat = format;
							}
							catch
							{
							}
						}

						// The query returns each field as a column named TableName_ColName.
						string colKey = f.TableName + "_" + f.ColName;
						if (dr[colKey] != Convert.DBNull)
						{
							string colType = f.ColType.ToUpper().Trim();
							// A prefix test, so DATE and DATETIME types both take this branch.
							if (colType.IndexOf("DATE") == 0)
							{
								// The format after substitution picks the pattern: TIME gives
								// hours and minutes only, DATETIME gives date and minutes, and
								// anything else gives the date only.
								if (format == "TIME")
									f.ColDefault = ((DateTime)dr[colKey]).ToString("HH:mm");
								else if (format == "DATETIME")
									f.ColDefault = ((DateTime)dr[colKey]).ToString("yyyy-MM-dd HH:mm");
								else
									f.ColDefault = ((DateTime)dr[colKey]).ToString("yyyy-MM-dd");
							}
							else if (colType.IndexOf("MONY") == 0 || colType.IndexOf("MONEY") == 0
								|| colType.IndexOf("DECIMAL") == 0 || colType.IndexOf("NUMERIC") == 0
								|| colType.IndexOf("FLOAT") == 0)
							{
								string strValue = dr[colKey].ToString();
								if (strValue == "")
								{
									f.ColDefault = strValue;
								}
								else
								{
									// Going through double trims padding: a decimal read as
									// "12.5000" becomes 12.5 and is stored as "12.5".
									double dValue = Convert.ToDouble(strValue);
									f.ColDefault = dValue.ToString("");
								}
							}
							else
							{
								f.ColDefault = dr[colKey].ToString();
							}
						}
					}
				}

				// Set only after every field has been filled, so InitControls sees the completed
				// list.
				FieldList = fields;
				return true;
			}
			finally
			{
				// Runs on every exit path, including the early return when there is no reader.
				if (dr != null)
					dr.Close();
				da.Close();
			}
		}
	}
}
