/*
 * Builds customer-company records for the rest of the logic layer from the KeyCustomer table and
 * its related tables, either by querying SQL Server by ID or name or by mapping DataRowView rows a
 * caller has already loaded. Most lookups follow one shape: build a SQL string, run it through a
 * new TDataAccess, and turn a null or DBNull scalar into "" or 0, with numeric ID strings passed
 * through SqlID first. GetCustomerAssign and GetCustomerAssign1 return a bracketed SQL condition
 * that callers append after "and" to limit KeyCustomer rows to what a user may see; the ID-based
 * detail loaders use it to set iright and, when the secrecy setting is on, to mask contact fields.
 * GetBasicStatus turns status text into a code, a color and a basic_status object through its two
 * helpers. The detail loaders may also write back a recounted ProCnt, create a customer row for an
 * unmatched resume company reference, and record the view in ZPSS1_Cus.
 */
using System;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// All members are static and the class holds no fields. Each call creates its own TDataAccess,
    /// so calls share no connection. The only shared objects are the DataViews passed in by callers
    /// or returned by GlobalView, and this code changes their RowFilter.
    /// </summary>
    class GlobalCompany
    {
        /// <summary>
        /// Normalises a numeric ID string before it is pasted into SQL. The trimmed text is parsed
        /// as a signed 64-bit integer with invariant culture and then printed back, so " 0042 "
        /// becomes "42", "+5" becomes "5" and "-7" stays "-7". Text such as "12a" or "" throws
        /// FormatException, a value outside the long range throws OverflowException, and null
        /// throws on Trim. Callers that have no catch of their own pass these exceptions up.
        /// </summary>
        private static string SqlID(string strID)
        {
            return long.Parse(strID.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills a basic_company for a company name, taking city and industry either from the
        /// KeyCustomer row or from the codes passed in. KeyCustomer is read only when both strCity
        /// and strIndustry are empty. A non-empty code replaces the display name through
        /// GlobalView, and when id is still 0 the codes are also parsed into the numeric city and
        /// industry. UserID is not read. Any exception leaves info as filled so far, and name is
        /// set to strCName before the try.
        /// </summary>
        public static Entity.Basic.basic_company GetCurrentCompanyInfoByCName(string strCName, string strCity, string strIndustry, int UserID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            Entity.Basic.basic_company info = new Entity.Basic.basic_company();
            info.name = strCName;
            try
            {
                if (strCity == "" && strIndustry == "")
                {
                    // The name is compared after trimming both sides, with single quotes doubled
                    // so a name like A'B stays inside the literal. isnull turns missing code
                    // columns into '0', which parses to 0 below.
                    strQuery = "select ID,isnull(CScope,'') F2,isnull(CScopeBM,'0') F2BM,isnull(CustomerCity,'') CustomerCity,isnull(CustomerCityBM,'0') CustomerCityBM from KeyCustomer where ltrim(rtrim(cname))='" + strCName.Replace("'", "''").Trim() + "'";
                    System.Data.SqlClient.SqlDataReader sdr = ta.ExecuteReader(strQuery);
                    while (sdr.Read())
                    {
                        try
                        {
                            info.id = int.Parse(sdr["ID"].ToString());
                            info.industryMC = sdr["F2"].ToString();
                            // Because isnull already turned NULL into '0', a code column is empty
                            // only when the stored value is the empty string, and both cases give
                            // 0. A non-numeric code throws, and the inner catch then ends the
                            // loop.
                            if (sdr["F2BM"].ToString() == "")
                            {
                                info.industry = 0;
                            }
                            else
                            {
                                info.industry = int.Parse(sdr["F2BM"].ToString());
                            }
                            info.cityMC = sdr["CustomerCity"].ToString();
                            if (sdr["CustomerCityBM"].ToString() == "")
                            {
                                info.city = 0;
                            }
                            else
                            {
                                info.city = int.Parse(sdr["CustomerCityBM"].ToString());
                            }
                            // Only the first row that parses is used. A name shared by several
                            // KeyCustomer rows takes whichever row the server returns first,
                            // because the query sets no order.
                            break;

                        }
                        catch (System.Exception exx)
                        {
                            break;
                        }
                    }
                    // Closes the reader first and then the TDataAccess that opened it.
                    sdr.Close();
                    ta.Close();
                }

                // A passed city or industry code overrides the display name read from the row;
                // GlobalView turns the code into its name.
                if (strCity != "")
                {
                    info.cityMC = GlobalView.GetGlobalCityMC(strCity);
                }
                if (strIndustry != "")
                {
                    info.industryMC = GlobalView.GetGlobalIndustryIntMC(strIndustry);
                }

                // id is 0 when no row was read, when the lookup was skipped, or when the row's ID
                // was 0. In that case the string codes become numbers: strIndustry "305" gives
                // industry 305. A non-numeric code throws into the empty catch and leaves the
                // fields set so far.
                if (info.id == 0)
                {
                    info.id = 0;
                    if (strIndustry != "")
                    {
                        info.industry = int.Parse(strIndustry);
                    }
                    if (strCity != "")
                    {
                        info.city = int.Parse(strCity);
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

            return info;
        }
        //客户文件夹
        public static string GetClientFolderIDMC(string strBM)
        {
            // Returns the MC0000 text stored for folder code strBM in KeyCustomerFolder. A null
            // strBM is searched as the empty code.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            strQuery = "select MC0000 from KeyCustomerFolder where BM0000='" + (strBM ?? "").Replace("'", "''") + "'";

            object obj = ta.ExecuteScalar(strQuery);
            // However TDataAccess reports a missing row or a NULL value, a null or DBNull result
            // becomes "", so ToString never sees null.
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();

        }
        //keyconnect表中的email
        public static string GetKeyConnectEmail(string strID)
        {
            // Reads CEmail from keyconnect row strID. isnull turns a NULL email into "", and a
            // missing row or null result also gives "". strID must get through SqlID, or the
            // exception reaches the caller.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            strQuery = "select isnull(CEmail,'') from keyconnect where id=" + SqlID(strID);

            object Email = ta.ExecuteScalar(strQuery);
            if (!System.Convert.IsDBNull(Email) && Email != null)
            {
                return Email.ToString();
            }
            return "";
        }
        //客户ID返回公司简称
        public static string GetCNameByID(string strCID)
        {
            // Returns the short name of KeyCustomer row strCID, or "" when there is no row or the
            // value is NULL. A non-numeric ID throws from SqlID.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            strQuery = "select CName from keycustomer where id=" + SqlID(strCID);

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //公司简称查询公司备注
        public static string GetCRemarkByName(string strName)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // Matches rows whose CName contains strName anywhere, so several rows can match; the
            // scalar then takes the first row returned, with no order set. A null or empty strName
            // becomes '%%', which matches every row whose CName is not NULL. The characters % and
            // _ in strName keep their LIKE meaning.
            strQuery = "select CRemark from keycustomer where CName like '%" + (strName ?? "").Replace("'", "''") + "%'";

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //职位ID返回客户ID
        public static int GetCIDByPID(string strPID)
        {
            // Returns the PCustomer of project strPID as an int. The whole body sits inside the
            // try, so every failure gives 0: a bad ID in SqlID, a missing row or NULL value
            // (turned into 0 below), a non-integer value, or a database error.
            try
            {
                LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
                string strQuery = "";
                strQuery = "select PCustomer from KeyProject where id=" + SqlID(strPID);

                object obj = ta.ExecuteScalar(strQuery);
                if (System.Convert.IsDBNull(obj) || obj == null)
                {
                    obj = 0;
                }
                // A value such as "42" parses to 42. A PCustomer that is not an integer still ends
                // in the catch and returns 0.
                return int.Parse(obj.ToString());
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
        //通过职位ID获取公司名
        public static string GetCNameByProjectID(string strPID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // The nested query uses the project's pcustomer to pick the KeyCustomer row. A missing
            // project, a NULL pcustomer or no matching customer all give "".
            strQuery = "select CName from keycustomer where id in (select pcustomer from keyproject where id=" + SqlID(strPID) + ")";

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //直接通过职位表的pcustomername返回，不通过客户表
        public static string GetCNameByProjectIDNew(string strPID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // Reads the name stored on the KeyProject row itself. It can therefore differ from the
            // current KeyCustomer.CName that GetCNameByProjectID returns.
            strQuery = "select pcustomername from keyproject where id=" + SqlID(strPID);

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //回款信息表的签约客户ID
        public static string GetCNameByPayID(string strPayID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // Follows a KeyCusHT_Pay row to its CustomerID and then to the KeyCustomer name. A
            // payment with no matching customer returns "".
            strQuery = "select CName from keycustomer where id in (select CustomerID from KeyCusHT_Pay where id=" + SqlID(strPayID) + ")";

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //联系人ID返回公司简称
        public static string GetKeyConnectCNameByID(string strCID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // Reads CName straight from the keyconnect row, not from KeyCustomer.
            strQuery = "select CName from keyconnect where id=" + SqlID(strCID);

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
        //回款ID返回付款公司
        public static string GetPayTitleByID(string strID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // Returns PayTitle as stored on the KeyCusHT_Pay row, or "" when the row or value is
            // missing.
            strQuery = "select PayTitle from KeyCusHT_Pay where id=" + SqlID(strID);

            object obj = ta.ExecuteScalar(strQuery);
            if (System.Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }

        /// <summary>
        /// Maps one pre-loaded KeyCustomer list row into a company_company. dvSC supplies the
        /// user's folder links and UserID drives the attention flag. ID is parsed before the try,
        /// so a missing or non-numeric ID throws to the caller. Inside the try, the first missing
        /// column or unparsable number stops the mapping and the partly filled info is returned, so
        /// the later fields are never assigned.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByDataRowView(System.Data.DataRowView drv, DataView dvSC, int UserID)
        {
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = int.Parse(drv["ID"].ToString());
            info.type = "client";
            try
            {
                //客户自定义文件夹
                dvSC.RowFilter = "CustomerID=" + drv["ID"].ToString();
                // dvSC was just filtered to this customer, and the filter stays set after return.
                // A caller reusing dvSC sees only this customer's rows until it resets RowFilter.
                // Blank FolderIDs are skipped.
                foreach (System.Data.DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        info.folders.Add(drvSC["FolderID"].ToString());
                    }
                }

                info.name = drv["CName"].ToString();
                // city.id is the code GlobalView finds for the stored city name; the name is kept
                // as read.
                info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                info.attachment_count = int.Parse(drv["AnnexCount"].ToString());

                // Codes not listed below, such as 4, 0 or an empty value, give type "generated".
                // Only code 1 also sets verifystatus; the other branches leave it unassigned here.
                // The type stays "client" only if the mapping failed before this line.
                info.type = "generated";
                if (drv["CustomerType"].ToString() == "1")
                {
                    info.type = "client";
                    info.verifystatus = "Verified";
                }
                else if (drv["CustomerType"].ToString() == "2")
                {
                    info.type = "bding";
                }
                else if (drv["CustomerType"].ToString() == "3")
                {
                    info.type = "normal";
                }
                else if (drv["CustomerType"].ToString() == "5")
                {
                    info.type = "history";
                }
                else if (drv["CustomerType"].ToString() == "6")
                {
                    info.type = "self";
                }
                else if (drv["CustomerType"].ToString() == "7")
                {
                    info.type = "training";
                }

                // When CScopeBM equals "1", industry id becomes "0" and the name is the raw CScope
                // text instead of a lookup. Any other code is looked up: "1203" gives id "1203"
                // and whatever name GetGlobalIndustryMCSub returns for it.
                if (drv["CScopeBM"].ToString() == "1")
                {
                    info.industry = new Entity.Basic.company_industry() { id = "0", name = drv["CScope"].ToString() };
                }
                else
                {
                    info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMCSub(drv["CScopeBM"].ToString()) };
                }

                // The A01 view is filtered by A0188 to find the creator's name, and that filter is
                // left on the view. The BD lookup below resets the filter to the BD user's ID. If
                // the creator is not found, addedBy carries only its id and info.creator is not
                // set.
                DataView dvA01 = GlobalView.GetGlobalA01();
                Entity.Basic.company_addedBy addby = new Entity.Basic.company_addedBy();
                // CCreater must be numeric because it is both parsed into id and pasted into the
                // RowFilter. A blank value throws here and ends the mapping.
                addby.id = int.Parse(drv["CCreater"].ToString());
                dvA01.RowFilter = "A0188=" + drv["CCreater"].ToString();
                if (dvA01.Count > 0)
                {
                    // A0101 is the only name column read, so chineseName and englishName both get
                    // it.
                    addby.chineseName = dvA01[0]["A0101"].ToString();
                    addby.englishName = dvA01[0]["A0101"].ToString();
                    info.creator = addby.chineseName;
                }
                info.addedBy = addby;

                // bd is set only when BDUser is not NULL. Unlike the ID-based loaders, this mapper
                // does not fall back to CCreater.
                if (!Convert.IsDBNull(drv["BDUser"]) && drv["BDUser"] != null)
                {
                    Entity.Basic.company_bd bd = new Entity.Basic.company_bd();
                    {
                        // A non-numeric BDUser throws here and ends the mapping with info.bd not
                        // assigned.
                        bd.id = int.Parse(drv["BDUser"].ToString());
                        dvA01.RowFilter = "A0188=" + drv["BDUser"].ToString();
                        if (dvA01.Count > 0)
                        {
                            bd.chineseName = dvA01[0]["A0101"].ToString();
                            bd.englishName = dvA01[0]["A0101"].ToString();
                        }
                    }
                    info.bd = bd;
                }

                // These counts come straight from the row and must be integer text. job_count is
                // the only one copied as a string.
                info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                info.contract_count = int.Parse(drv["HTCnt"].ToString());
                info.people_count = int.Parse(drv["CVCnt"].ToString());
                info.past_people_count = int.Parse(drv["LSRCnt"].ToString());
                info.job_count = drv["ProCnt"].ToString();
                info.job_lievcount = int.Parse(drv["LiveProCnt"].ToString());
                info.id = int.Parse(drv["ID"].ToString());
                info.todo_count = int.Parse(drv["todocnt"].ToString());
                info.lastls = drv["lastls"].ToString();
                info.lasta0101 = drv["lasta0101"].ToString();
                // lastdate and dateAdded are written as yyyy-MM-dd only when the column is not
                // NULL; otherwise this mapper leaves them unassigned.
                if (!Convert.IsDBNull(drv["lastdate"]) && drv["lastdate"] != null)
                {
                    info.lastdate = Convert.ToDateTime(drv["lastdate"]).ToString("yyyy-MM-dd");
                }
                // cusstatus goes through GetBasicStatus even when it is empty, which gives a
                // status whose code and value are both "".
                info.status = GetBasicStatus(drv["cusstatus"].ToString());
                info.isattentioned = 0;
                // AttentionedList holds user IDs, each followed by ';'. Putting a ';' in front
                // wraps every ID: "3;17;" becomes ";3;17;", which contains ";17;" for user 17 but
                // not ";7;" for user 7.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    info.isattentioned = 1;
                }
                // A NULL MapFlag fails int.Parse and stops the mapping, so dateAdded is then not
                // set.
                info.mapflag = int.Parse(drv["MapFlag"].ToString());

                if (!Convert.IsDBNull(drv["CTime"]) && drv["CTime"] != null)
                {
                    info.dateAdded = Convert.ToDateTime(drv["CTime"]).ToString("yyyy-MM-dd");
                }

            }
            catch (System.Exception ex)
            {
            }
            return info;
        }

        /// <summary>
        /// Maps one BD list row into bd_bd. dvSC filtered by BDid supplies the folder IDs, and the
        /// other fields are copied from drv. ID is parsed outside the try, so its failure reaches
        /// the caller; inside, a missing column or a non-integer ResumeID stops the mapping and
        /// keeps the fields set so far. UserID is not read.
        /// </summary>
        public static Entity.Basic.bd_bd GetBDInfoByDataRowView(System.Data.DataRowView drv, DataView dvSC, int UserID)
        {
            Entity.Basic.bd_bd info = new Entity.Basic.bd_bd();
            info.id = int.Parse(drv["ID"].ToString());
            try
            {
                //客户自定义文件夹
                dvSC.RowFilter = "BDid=" + drv["ID"].ToString();
                // As in the customer mapper, dvSC keeps this BDid filter after return, and blank
                // FolderIDs are skipped.
                foreach (System.Data.DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        info.folders.Add(drvSC["FolderID"].ToString());
                    }
                }

                info.source = drv["BDSource"].ToString();
                info.note = drv["BDContent"].ToString();
                // bdDate is the column value's plain ToString text. If CreDate holds a date, it
                // follows the current culture's format, not the yyyy-MM-dd used by the customer
                // mappers.
                info.bdDate = drv["CreDate"].ToString();
                info.username = drv["BDName"].ToString();
                info.company = drv["BDCompany"].ToString();
                // ResumeID must be an integer. A NULL value stops the mapping here, and status is
                // then not assigned.
                info.rid = int.Parse(drv["ResumeID"].ToString());
                info.status = drv["BDStatus"].ToString();
            }
            catch (System.Exception ex)
            {
            }
            return info;
        }

        /// <summary>
        /// Same mapping as GetCustomerInfoByDataRowView, with these differences: industry is always
        /// looked up from CScopeBM, info.creator, mapflag and dateAdded are not set, and moref1 to
        /// moref5, name1, ext1 and ext4 are added. The rules on dvSC's filter and on partial
        /// results are the same.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByDataRowViewMoreField(System.Data.DataRowView drv, DataView dvSC, int UserID)
        {
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = int.Parse(drv["ID"].ToString());
            info.type = "client";
            try
            {
                //客户自定义文件夹
                dvSC.RowFilter = "CustomerID=" + drv["ID"].ToString();
                foreach (System.Data.DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        info.folders.Add(drvSC["FolderID"].ToString());
                    }
                }

                info.name = drv["CName"].ToString();
                info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                info.attachment_count = int.Parse(drv["AnnexCount"].ToString());

                info.type = "generated";
                if (drv["CustomerType"].ToString() == "1")
                {
                    info.type = "client";
                    info.verifystatus = "Verified";
                }
                else if (drv["CustomerType"].ToString() == "2")
                {
                    info.type = "bding";
                }
                else if (drv["CustomerType"].ToString() == "3")
                {
                    info.type = "normal";
                }
                else if (drv["CustomerType"].ToString() == "5")
                {
                    info.type = "history";
                }
                else if (drv["CustomerType"].ToString() == "6")
                {
                    info.type = "self";
                }
                else if (drv["CustomerType"].ToString() == "7")
                {
                    info.type = "training";
                }

                // There is no special case for CScopeBM "1" here; that code is passed to
                // GetGlobalIndustryMCSub like any other.
                info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMCSub(drv["CScopeBM"].ToString()) };

                DataView dvA01 = GlobalView.GetGlobalA01();
                Entity.Basic.company_addedBy addby = new Entity.Basic.company_addedBy();
                addby.id = int.Parse(drv["CCreater"].ToString());
                dvA01.RowFilter = "A0188=" + drv["CCreater"].ToString();
                if (dvA01.Count > 0)
                {
                    addby.chineseName = dvA01[0]["A0101"].ToString();
                    addby.englishName = dvA01[0]["A0101"].ToString();
                }
                info.addedBy = addby;

                if (!Convert.IsDBNull(drv["BDUser"]) && drv["BDUser"] != null)
                {
                    Entity.Basic.company_bd bd = new Entity.Basic.company_bd();
                    {
                        bd.id = int.Parse(drv["BDUser"].ToString());
                        dvA01.RowFilter = "A0188=" + drv["BDUser"].ToString();
                        if (dvA01.Count > 0)
                        {
                            bd.chineseName = dvA01[0]["A0101"].ToString();
                            bd.englishName = dvA01[0]["A0101"].ToString();
                        }
                    }
                    info.bd = bd;
                }

                info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                info.contract_count = int.Parse(drv["HTCnt"].ToString());
                info.people_count = int.Parse(drv["CVCnt"].ToString());
                info.past_people_count = int.Parse(drv["LSRCnt"].ToString());
                info.job_count = drv["ProCnt"].ToString();
                info.job_lievcount = int.Parse(drv["LiveProCnt"].ToString());
                info.id = int.Parse(drv["ID"].ToString());
                info.todo_count = int.Parse(drv["todocnt"].ToString());
                info.lastls = drv["lastls"].ToString();
                info.lasta0101 = drv["lasta0101"].ToString();
                if (!Convert.IsDBNull(drv["lastdate"]) && drv["lastdate"] != null)
                {
                    info.lastdate = Convert.ToDateTime(drv["lastdate"]).ToString("yyyy-MM-dd");
                }
                //客户状态
                info.status = GetBasicStatus(drv["cusstatus"].ToString());
                info.isattentioned = 0;
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    info.isattentioned = 1;
                }

                // The extra columns are copied as text. ext1 and ext4 pair the row value with a
                // fixed Chinese label. A missing column here leaves the fields after it unset but
                // keeps everything mapped above.
                info.moref1 = drv["moref1"].ToString();
                info.name1 = drv["name1"].ToString();
                info.moref2 = drv["moref2"].ToString();
                info.ext1 = new Entity.Basic.company_ext() { field = "座机", value = drv["ext1"].ToString() };
                info.moref3 = drv["moref3"].ToString();
                info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = drv["ext4"].ToString() };
                info.moref4 = drv["moref4"].ToString();
                info.moref5 = drv["moref5"].ToString();

            }
            catch (System.Exception ex)
            {
            }
            return info;
        }
        /// <summary>
        /// Lighter mapper into company_companymorefield with no dvSC, so no folders, creator, BD
        /// user, or contract and people counts. It adds scale, pnumberall and the CRemark profile.
        /// ID is parsed outside the try; later failures end the mapping silently.
        /// </summary>
        public static Entity.Basic.company_companymorefield GetCustomerInfoByDataRowViewMoreFieldOpen(System.Data.DataRowView drv, int UserID)
        {
            Entity.Basic.company_companymorefield info = new Entity.Basic.company_companymorefield();
            info.id = int.Parse(drv["ID"].ToString());
            info.type = "client";
            try
            {
                info.name = drv["CName"].ToString();
                info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };

                // Industry is looked up from CScopeBM with no "1" special case.
                info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMCSub(drv["CScopeBM"].ToString()) };

                info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                info.job_count = drv["ProCnt"].ToString();
                info.job_lievcount = int.Parse(drv["LiveProCnt"].ToString());
                info.id = int.Parse(drv["ID"].ToString());

                if (!Convert.IsDBNull(drv["lastdate"]) && drv["lastdate"] != null)
                {
                    info.lastdate = Convert.ToDateTime(drv["lastdate"]).ToString("yyyy-MM-dd");
                }

                info.status = GetBasicStatus(drv["cusstatus"].ToString());
                info.isattentioned = 0;
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    info.isattentioned = 1;
                }

                info.moref1 = drv["moref1"].ToString();
                info.name1 = drv["name1"].ToString();
                info.moref2 = drv["moref2"].ToString();
                info.ext1 = new Entity.Basic.company_ext() { field = "座机", value = drv["ext1"].ToString() };
                info.moref3 = drv["moref3"].ToString();
                info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = drv["ext4"].ToString() };
                info.moref4 = drv["moref4"].ToString();
                info.moref5 = drv["moref5"].ToString();
                info.scale = drv["cscale"].ToString();
                // PNumberAll must be an integer. A NULL value fails here, and customerprofile is
                // then left unset.
                info.pnumberall = int.Parse(drv["PNumberAll"].ToString());
                if (!Convert.IsDBNull(drv["CRemark"]) && drv["CRemark"] != null)
                {
                    // customerprofile is set only when CRemark is not NULL.
                    info.customerprofile = drv["CRemark"].ToString();
                }


            }
            catch (System.Exception ex)
            {
            }
            return info;
        }

        /// <summary>
        /// 根据状态描述返回状态信息
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static Entity.Basic.basic_status GetBasicStatus(string strStatus)
        {
            // Wraps one status text in a basic_status. code and color come from the two helpers
            // below, value and zh_CN keep the raw text, and en_US repeats the code. For "试单客户" the
            // code and en_US are "Trial" and the color is "#a9a9a9". For an unknown text "X" the
            // code is "X" and the color is "#86a7ff".
            Entity.Basic.basic_status status = new Entity.Basic.basic_status();
            status.code = GetStatusCode(strStatus);
            status.color = GetStatusColor(strStatus);
            status.value = strStatus;
            status.zh_CN = strStatus;
            // en_US is the code, not a translation. For a Chinese status with no match, en_US and
            // zh_CN both hold the same Chinese text.
            status.en_US = status.code;
            status.is_buildin = true;
            status.type = "client_status";
            // id, is_buildin and type are the same fixed values for every status built here.
            status.id = 46;
            return status;
        }
        /// <summary>
        /// 根据状态描述返回颜色编码
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetStatusColor(string strStatus)
        {
            // Each status has a Chinese and an English spelling, and both are compared exactly and
            // case-sensitively. Anything unmatched keeps the starting "#86a7ff". Three different
            // statuses share "#ff9300".
            string strRtn = "#86a7ff";
            if (strStatus == "重点客户" || strStatus == "Key")
            {
                strRtn = "#86a7ff";
            }
            else if (strStatus == "试单客户" || strStatus == "Trial")
            {
                strRtn = "#a9a9a9";
            }
            else if (strStatus == "准备签约" || strStatus == "Ready to sign")
            {
                strRtn = "#86a7ff";
            }
            else if (strStatus == "电话沟通" || strStatus == "Telephone")
            {
                strRtn = "#ff9300";
            }
            else if (strStatus == "准备拜访" || strStatus == "visit")
            {
                strRtn = "#ff9300";
            }
            else if (strStatus == "无意向" || strStatus == "No intention")
            {
                strRtn = "#ff9300";
            }
            else if (strStatus == "黑名单" || strStatus == "Block" || strStatus.IndexOf("淘汰") > 0)
            {
                // Besides the two exact names, this color is given to any status in which "淘汰" is
                // found at index 1 or later (IndexOf > 0). A null status gets past the equality
                // tests and throws at that IndexOf call.
                strRtn = "#058dc7";
            }

            return strRtn;
        }
        /// <summary>
        /// Turns a CustomerType code into its Chinese display text. Codes 4 and 6 return the same
        /// text, and 7 or any other value, including null, returns "".
        /// </summary>
        public static string GetCustomerTypeMC(string strBM)
        {
            if (strBM == "1")
            {
                return "已签约";
            }
            else if (strBM == "2")
            {
                return "开发中";
            }
            else if (strBM == "3")
            {
                return "普通公司";
            }
            else if (strBM == "4")
            {
                return "自动生成";
            }
            else if (strBM == "5")
            {
                return "历史客户";
            }
            else if (strBM == "6")
            {
                return "自动生成";
            }
            return "";
        }
        /// <summary>
        /// 根据状态描述返回状态编码
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetStatusCode(string strStatus)
        {
            // Maps either spelling of nine known statuses to the English code: English input comes
            // back unchanged and Chinese input becomes its English code. Here "淘汰" has no
            // substring case, so such a status comes back as given.
            string strRtn = "Active";
            if (strStatus == "重点客户" || strStatus == "Key")
            {
                strRtn = "Key";
            }
            else if (strStatus == "试单客户" || strStatus == "Trial")
            {
                strRtn = "Trial";
            }
            else if (strStatus == "准备签约" || strStatus == "Ready to sign")
            {
                strRtn = "Ready to sign";
            }
            else if (strStatus == "电话沟通" || strStatus == "Telephone")
            {
                strRtn = "Telephone";
            }
            else if (strStatus == "准备拜访" || strStatus == "visit")
            {
                strRtn = "visit";
            }
            else if (strStatus == "无意向" || strStatus == "No intention")
            {
                strRtn = "No intention";
            }
            else if (strStatus == "黑名单" || strStatus == "Block")
            {
                strRtn = "Block";
            }
            else if (strStatus == "签约客户" || strStatus == "HTCustomer")
            {
                strRtn = "HTCustomer";
            }
            else if (strStatus == "意向客户" || strStatus == "Intentional")
            {
                strRtn = "Intentional";
            }
            else
            {
                // Unmatched text, including "" and null, is returned as given, so the output
                // equals the input whenever no name matches.
                return strStatus;
            }

            return strRtn;
        }

        /// <summary>
        /// Minimal mapper that fills only id, name and people_count. With no try block, a missing
        /// column or a non-integer ID or cvcnt throws to the caller.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByDataRowViewForNewProject(System.Data.DataRowView drv)
        {
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = int.Parse(drv["ID"].ToString());
            info.type = "client";
            info.name = drv["CName"].ToString();
            info.people_count = int.Parse(drv["cvcnt"].ToString());
            return info;
        }

        /// <summary>
        /// 根据公司ID返回行业编码
        /// </summary>
        /// <param name="strID">公司ID</param>
        /// <returns></returns>
        public static string GetCustomerCscopeByID(string strID)
        {
            // Returns an industry code for company strID. A stored cscopebm of four or more
            // characters after trimming is returned as is. A shorter one, such as "12" or the ''
            // that isnull makes of NULL, falls back to looking up the cscope name through
            // GlobalView.
            string strRtn = "";
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            strQuery = "select isnull(cscope,'') cscope,isnull(cscopebm,'') cscopebm from keycustomer where ID=" + SqlID(strID);
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            // Any row count other than exactly one leaves strRtn as "".
            if (dv.Count == 1)
            {
                strRtn = dv[0]["cscopebm"].ToString().Trim();
                if (strRtn.Length < 4)
                {
                    // In the fallback, a non-blank cscope name becomes a code through
                    // GetGlobalIndustryBM. A blank cscope is returned as read, so cscopebm "" with
                    // cscope "" gives "".
                    strRtn = dv[0]["cscope"].ToString();
                    if (strRtn.Trim() != "")
                    {
                        strRtn = GlobalView.GetGlobalIndustryBM(strRtn);
                    }

                }
            }
            return strRtn;
        }

        public static void UpdateKeyCustomerProCnt(string CustomerID)
        {
            // Recounts the customer's projects and writes two counters: ProCnt counts every
            // KeyProject with this PCustomer, and LiveProCnt counts only those with PStatus '0'.
            // CustomerID must get through SqlID, and the same normalised value is used in all four
            // statements.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            string strCustomerID = SqlID(CustomerID);
            // The count comes from a separate ExecuteScalar and is concatenated into the update
            // text, e.g. "update KeyCustomer set ProCnt=4 where ID=17". The two read/update pairs
            // run as separate statements.
            strQuery = " update KeyCustomer set ProCnt=" + ta.ExecuteScalar("select count(1) from KeyProject where PCustomer=" + strCustomerID) + " where ID=" + strCustomerID;
            ta.ExecuteNonQuery(strQuery);

            strQuery = " update KeyCustomer set LiveProCnt=" + ta.ExecuteScalar("select count(1) from KeyProject where KeyProject.PStatus in ('0') and PCustomer=" + strCustomerID) + " where ID=" + strCustomerID;
            ta.ExecuteNonQuery(strQuery);
        }
        /// <summary>
        /// 根据CustomerID返回对应的BDUser
        /// </summary>
        public static int GetCustomerBDUser(string strCID)
        {
            // Returns the customer's BDUser as an int. A bad ID, a missing row, NULL or any other
            // error all return 0, which is also the value for a customer without a BD user.
            try
            {
                LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
                string strQuery = "";
                strQuery = " select BDUser from keycustomer where ID=" + SqlID(strCID);
                object obj = ta.ExecuteScalar(strQuery);
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    // A NULL BDUser becomes "0", so the parse below returns 0.
                    obj = "0";
                }
                return int.Parse(obj.ToString());
            }
            catch (System.Exception ex)
            {
                return 0;
            }
        }

        //查询公司权限的公共语句       

        public static string GetCustomerAssign(int iUserID)
        {
            // Builds the bracketed visibility condition that callers append after "and" on
            // KeyCustomer queries. User -99 gets "(1=1)", which keeps every row. Otherwise the
            // global folder setting picks CustomerFolderAssign1 or CustomerFolderAssign, and
            // whether that folder clause is empty picks the wide or the narrow form. Every form
            // admits rows the user created, is BD user of or is listed in MaintenancePerson for,
            // shared rows, and rows whose BD user is in the A01 set from TWebUser.GetTableFilter.
            if (iUserID == -99)
            {
                return " (1=1) ";
            }
            if (GlobalView.GlobalKeyCustomerFolderAssign() == 1)
            {
                // The folder clause is requested again each time it is placed in the string: once
                // as a direct condition and once inside the KeyCustomer_OtherFolder subquery.
                if (GlobalView.CustomerFolderAssign1(iUserID) != "")
                {
                    // MaintenancePerson is read as IDs, each ending with a comma; with a comma put
                    // in front, '%,12,%' finds user 12 only, not 112. Companies with no FolderID
                    // are visible to everyone on this branch.
                    return " ( ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%' or CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(share,0)=1 or FolderID='' or FolderID is null or (" + GlobalView.CustomerFolderAssign1(iUserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign1(iUserID) + " )) ) ";
                }
                else
                {
                    // With no folder clause, only the ownership, BD, sharing and maintenance tests
                    // apply. Unlike the wide form above, rows with no FolderID get no free pass on
                    // this branch.
                    return " (  (CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%') )";
                }

            }
            else
            {
                // Builds the same two shapes as above, using CustomerFolderAssign instead of
                // CustomerFolderAssign1.
                if (GlobalView.CustomerFolderAssign(iUserID) != "")
                {
                    return "  ( ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%' or CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(share,0)=1 or FolderID='' or FolderID is null or ( " + GlobalView.CustomerFolderAssign(iUserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign(iUserID) + " )) ) ";
                }
                else
                {
                    // Only this narrow form also admits rows whose creator is in the A01 set, not
                    // just rows whose BD user is. Here iUserID is appended without ToString, which
                    // produces the same digits.
                    return "  (  (CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or CCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + iUserID + ",%' ) ) ";
                }
            }

        }

        /// <summary>
        /// Counts the keycustomer_r_n rows for customer iID and stores that number in RemarkCount.
        /// iID is an int, so it needs no parsing. Any error is swallowed, and RemarkCount keeps its
        /// old value when the update does not run.
        /// </summary>
        public static void UpdateKeyCustomerRemarkCount(int iID)
        {
            //2008-8-5将关联表去掉，对数据进行统计
            try
            {
                LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
                string strQuery = "";
                strQuery = "select count(ID) from keycustomer_r_n where CustomerID=" + iID;
                // The count query text is replaced by an update that embeds its result, e.g.
                // "update keycustomer set RemarkCount=6 where ID=9".
                strQuery = "update keycustomer set RemarkCount=" + ta.ExecuteScalar(strQuery) + " where ID=" + iID;
                ta.ExecuteNonQuery(strQuery);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns up to ten quick-search companies for the text typed by UserID. Each one is built
        /// by GetCustomerInfoByIDForQuickSearch, which costs one query per hit. The special text
        /// "$$$$" lists the user's recently opened customers instead of searching. A null content
        /// throws on Trim.
        /// </summary>
        public static System.Collections.Generic.List<Entity.Basic.company_company> quick_search(string content, int UserID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            content = content.Trim();
            System.Collections.Generic.List<Entity.Basic.company_company> listRtn = new System.Collections.Generic.List<Entity.Basic.company_company>();
            // Text shorter than two characters after trimming returns an empty list unless
            // TWebShareData.IsV accepts it. So "a" returns nothing when IsV rejects it, while "ab"
            // goes on to search.
            if (!TWebShareData.IsV(content) && content.Trim().Length < 2)
            {
                return listRtn;
            }

            if (content == "$$$$")
            {
                // Recent mode reads this user's ten latest clicks from ZPSS1_Cus and applies no
                // visibility condition. The loop below keeps at most five distinct, non-zero
                // customer IDs from them.
                strQuery = "select top 10 CustomerID ID from ZPSS1_Cus where A0188=" + UserID.ToString() + " order by ClickTime desc";
            }
            else
            {
                // Numeric text is compared with ID exactly. Any other text is matched against any
                // part of CName, with quotes doubled.
                if (TWebShareData.IsNum(content))
                {
                    strQuery = "select top 10 ID from KeyCustomer where ID=" + content.Trim();
                }
                else
                {
                    strQuery = "select top 10 ID from KeyCustomer where CName like '%" + content.Trim().Replace("'", "''") + "%' ";
                }
                // Both search forms get the same tail. Rows with FolderID '-1' are dropped unless
                // CustomerType is not NULL, and GetCustomerAssign limits the rows to what the user
                // may see. Results are ordered by LastDate, newest first, then by CStatus, with
                // NULL sorted as 9999.
                strQuery = strQuery + " and (isnull(FolderID,'')<>'-1' or CustomerType is not null)   and (" + GetCustomerAssign(UserID) + ")";
                //执行处理
                strQuery += " order by LastDate desc,isnull(CStatus,9999)";
            }
            // The ID list is read first; the loop then loads each company by its ID.
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            string strIDs = "";
            int i = 0;
            foreach (DataRowView drv in dv)
            {
                // Only recent mode filters rows here: a repeated ID, a zero ID, or any row after
                // five kept ones is skipped. For example, rows 8, 8, 0, 3 keep 8 and 3. Search
                // results are added in query order without these checks.
                if (content == "$$$$")
                {
                    // 6-27 解决$$$是重复显示的问题 ，
                    if (strIDs.IndexOf(drv["ID"].ToString() + ",") >= 0 || i >= 5 || drv["ID"].ToString() == "0")
                    {
                        continue;
                    }
                    i++;
                    strIDs = strIDs + drv["ID"].ToString() + ",";
                }
                // Each kept row issues one more query, so a search can make up to ten detail
                // reads.
                listRtn.Add(GetCustomerInfoByIDForQuickSearch(int.Parse(drv["ID"].ToString())));
            }
            return listRtn;
        }
        /// <summary>
        /// Loads one customer by ID without user-specific data: no visibility check, masking,
        /// attention flag, folders or view logging. If no row matches, only id and type "client"
        /// are set. Inside the loop a failure ends the mapping and keeps what was set, but a ProCnt
        /// repair that was already written stays written.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByID(int iID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = iID;
            info.type = "client";
            // The isnull defaults keep the int.Parse calls below from seeing empty text for counts
            // and codes. CScopeBM falls back to '99' for the industry lookup.
            strQuery = "select isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(LSRCnt,0) LSRCnt from keycustomer where ID=" + iID.ToString();
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            foreach (System.Data.DataRowView drv in dv)
            {
                try
                {
                    info.name = drv["CName"].ToString();
                    info.name1 = drv["CAllName"].ToString();
                    info.ext1 = new Entity.Basic.company_ext() { field = "电话", value = drv["CPhone"].ToString() };
                    info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = drv["CDress"].ToString() };
                    info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = drv["CNet"].ToString() };
                    info.attachment_count = int.Parse(drv["AnnexCount"].ToString());

                    info.industry2 = "";
                    info.industry1 = "";
                    info.job_count = drv["ProCnt"].ToString();
                    // For a type 1 customer whose stored ProCnt is 0, the projects are recounted
                    // from keyproject; a nonzero count is shown and written back. For example,
                    // stored 0 with 3 projects shows "3" and sets ProCnt=3, while a recount of 0
                    // writes nothing.
                    if (drv["ProCnt"].ToString() == "0" && drv["CustomerType"].ToString() == "1")
                    {
                        object objProCnt = ta.ExecuteScalar("select count(1) from keyproject where PCustomer=" + iID.ToString());
                        if (!Convert.IsDBNull(objProCnt) && objProCnt != null && objProCnt.ToString() != "0")
                        {
                            info.job_count = objProCnt.ToString();
                            strQuery = " update keycustomer set ProCnt=" + objProCnt.ToString() + " where id=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                        }
                    }
                    info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                    info.contract_count = int.Parse(drv["HTCnt"].ToString());
                    info.targetcompany_count = 0;
                    // One A01 view serves both the creator lookup and the BD lookup. Its RowFilter
                    // is reset for each and is left on the BD user's ID.
                    DataView dvA01 = GlobalView.GetGlobalA01();
                    Entity.Basic.company_addedBy add_add = new Entity.Basic.company_addedBy();
                    add_add.id = int.Parse(drv["CCreater"].ToString());
                    dvA01.RowFilter = "A0188=" + drv["CCreater"].ToString();
                    if (dvA01.Count > 0)
                    {
                        add_add.chineseName = dvA01[0]["A0101"].ToString();
                        add_add.englishName = dvA01[0]["A0101"].ToString();
                    }
                    info.addedBy = add_add;
                    // In this loader code 5 gives "history-company", and codes 6 and 7 fall
                    // through to "generated".
                    info.type = "generated";
                    if (drv["CustomerType"].ToString() == "1")
                    {
                        info.type = "client";
                    }
                    else if (drv["CustomerType"].ToString() == "2")
                    {
                        info.type = "bding";
                    }
                    else if (drv["CustomerType"].ToString() == "3")
                    {
                        info.type = "normal";
                    }
                    else if (drv["CustomerType"].ToString() == "5")
                    {
                        info.type = "history-company";
                    }
                    // When BDUser is 0 (the query turns NULL into 0), the creator stands in as BD
                    // user. So bd is set on every row that gets this far, with names only when A01
                    // has that ID.
                    int iBDUser = int.Parse(drv["BDUser"].ToString());
                    if (iBDUser == 0)
                    {
                        iBDUser = int.Parse(drv["CCreater"].ToString());
                    }
                    Entity.Basic.company_bd bd = new Entity.Basic.company_bd();
                    {
                        bd.id = iBDUser;
                        dvA01.RowFilter = "A0188=" + iBDUser;
                        if (dvA01.Count > 0)
                        {
                            bd.chineseName = dvA01[0]["A0101"].ToString();
                            bd.englishName = dvA01[0]["A0101"].ToString();
                        }
                    }
                    info.bd = bd;

                    info.dateAdded = drv["CTime"].ToString();
                    info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                    info.verifystatus = "Verified";
                    info.todo_count = int.Parse(drv["todocnt"].ToString());
                    info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM"].ToString()) };
                    info.lastUpdateDate = drv["LastDate"].ToString();
                    info.people_count = int.Parse(drv["CVCnt"].ToString());
                    // customFolder is FolderID with "1" in front: FolderID "23" gives "123", and
                    // an empty FolderID gives "1".
                    info.customFolder = "1" + drv["FolderID"].ToString();
                    info.invoice_count = int.Parse(drv["InvoiceCnt"].ToString());
                    info.past_people_count = int.Parse(drv["LSRCnt"].ToString());
                }
                catch (System.Exception ex)
                {
                }
            }
            return info;
        }


        //查询客户权限的公共语句       
        /// <summary>
        /// 返回用户A0188的数据权限
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public static string GetCustomerAssign1(int iUserID)
        {
            // Same four-way condition as GetCustomerAssign; the detail loaders use it to decide
            // iright and masking. It admits fewer rows: three of its forms have no test on BD
            // users in the A01 set, and the last narrow form tests only creators in that set.
            if (iUserID == -99)
            {
                return " (1=1) ";
            }
            if (GlobalView.GlobalKeyCustomerFolderAssign() == 1)
            {
                if (GlobalView.CustomerFolderAssign1(iUserID) != "")
                {
                    return " ( ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%' or CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(share,0)=1 or FolderID='' or FolderID is null or (" + GlobalView.CustomerFolderAssign1(iUserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign1(iUserID) + " )) ) ";
                }
                else
                {
                    return " (  (CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%') )";
                }

            }
            else
            {
                if (GlobalView.CustomerFolderAssign(iUserID) != "")
                {


                    return "  ( ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%' or CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or isnull(share,0)=1 or FolderID='' or FolderID is null or ( " + GlobalView.CustomerFolderAssign(iUserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign(iUserID) + " )) ) ";
                }
                else
                {
                    // This is the only form here that calls TWebUser.GetTableFilter, and it uses
                    // it to admit rows created by anyone in the returned A01 set.
                    return "  (  (CCreater=" + iUserID.ToString() + " or isnull(BDUser,0)=" + iUserID.ToString() + " or CCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + iUserID.ToString() + ",%' ) ) ";
                }
            }

        }

        /// <summary>
        /// Full detail load of one customer for user iUserID. The steps run in order: read the row;
        /// if there is none, try to create it from a resume reference; compute the right and
        /// secrecy flags with GetCustomerAssign1; map the row, masking contact fields when secrecy
        /// applies; then, if blSaveZPSS1Cus is true, record the view.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByID(int iID, int iUserID, bool blSaveZPSS1Cus)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            // iIDType keeps the CustomerType code matched in the loop for the view log. It stays 0
            // when no row is read or the code is not listed.
            int iIDType = 0;
            int iIRight = 1;//用户具有权限
            // Only the secrecy check below sets this to 1, and that turns on masking in the loop.
            int iCustomerSecrecyFlagParam = 0;//用户处于保密权限
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = iID;
            info.type = "client";
            strQuery = "select isnull(MapCnt,0) MapCnt,isnull(organization,'') organization,isnull(strategy,'') strategy,isnull(domain1,'') domain1,isnull(bg,'') bg,tags,isnull(TargetCnt,0) TargetCnt,isnull(cusstatus,'') cusstatus,isnull(developmentphase,'') developmentphase,isnull(culture,'') culture,isnull(interviewprocess,'') interviewprocess,isnull(CType,'') CType,isnull(CF1,'') CF1,isnull(AnotherNames,'') AnotherNames,isnull(establishedtime,'') establishedtime,isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(listcnt,0) listcnt,isnull(OutCVCnt,0) OutCVCnt from keycustomer where ID=" + iID.ToString();
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            // When there is no KeyCustomer row, the ID may come from a resume's F4ID. If
            // zpresumeinfo has F4 text for it, a shared KeyCustomer row is inserted with that
            // name, this user as creator and FolderID '-1'. The old-to-new pair is stored in
            // KeyDelCustomerOldID, resumes pointing at the old ID are moved to the new one, and
            // iID switches to the new ID for every later query.
            if (dv.Count == 0)//corresume的F4字段，本身是一段字符串，现在是ID，如果是老数据，怎么查。
            {
                try
                {
                    strQuery = "select F4 from zpresumeinfo where F4ID=" + iID.ToString();
                    object obj = ta.ExecuteScalar(strQuery);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        //添加到客户表
                        strQuery = "insert into KeyCustomer (share,CName,CCreater,CTime,FolderID) values (1,'" + obj.ToString().Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'-1'); SELECT @@IDENTITY ";
                        // SELECT @@IDENTITY in the same batch returns the identity value just
                        // generated, which is parsed to int. A failure from here on goes to the
                        // empty catch; dv stays empty unless the reload has already run.
                        object objNewID = int.Parse(ta.ExecuteScalar(strQuery).ToString());
                        if (!Convert.IsDBNull(objNewID) && objNewID != null)
                        {
                            strQuery = "insert into KeyDelCustomerOldID (CName,OldID,NewID) values ('" + obj.ToString().Replace("'", "''") + "'," + iID.ToString() + "," + objNewID.ToString() + ")";
                            ta.ExecuteNonQuery(strQuery);
                            //更新重复客户ID
                            strQuery = "update ZPResumeInfo set F4ID=" + objNewID.ToString() + " where F4ID=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                            //把客户ID赋成新的
                            iID = int.Parse(objNewID.ToString());
                            strQuery = "select isnull(MapCnt,0) MapCnt,isnull(organization,'') organization,isnull(strategy,'') strategy,isnull(domain1,'') domain1,isnull(bg,'') bg,isnull(TargetCnt,0) TargetCnt,isnull(cusstatus,'') cusstatus,isnull(developmentphase,'') developmentphase,isnull(culture,'') culture,isnull(interviewprocess,'') interviewprocess,isnull(CType,'') CType,isnull(CF1,'') CF1,isnull(AnotherNames,'') AnotherNames,isnull(establishedtime,'') establishedtime,isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(listcnt,0) listcnt,isnull(OutCVCnt,0) OutCVCnt from keycustomer where ID=" + iID.ToString();
                            dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            // Right check: with the project-customer right flag on, a zero count for this ID under
            // GetCustomerAssign1 sets iright to 2. The row is still mapped in full, and only
            // iright reports the result to the caller.
            if (GlobalView.GetProjectCustomerRightFlagParam() == "1" && iUserID != -99)//用户需要基于权限和保密查询，只显示有权限的公司
            {
                //如果客户ID不包含在这个权限范围内，属于无权限状态
                strQuery = "select count(id) from keycustomer where id=" + iID.ToString() + " and " + Logic.GlobalCompany.GetCustomerAssign1(iUserID);
                if (ta.ExecuteScalar(strQuery).ToString() == "0")
                {
                    iIRight = 2;
                }
            }
            //接着看处于保密权限的用户
            if (GlobalView.GetCustomerSecrecyFlagParam() == "1" && iUserID != -99)
            {
                // 如果客户ID不包含在这个权限范围内(根据*）,属于无权限状态，后面显示的就是* * *
                strQuery = "select count(id) from keycustomer where id=" + iID.ToString() + " and " + Logic.GlobalCompany.GetCustomerAssign1(iUserID);
                // The secrecy check runs the same count query. A user outside the condition gets
                // masking and iright 2 even when the right flag is off.
                if (ta.ExecuteScalar(strQuery).ToString() == "0")
                {
                    iCustomerSecrecyFlagParam = 1;
                    iIRight = 2;
                }
            }
            // One matching row is expected. If dv is empty, info keeps only id and type "client",
            // and the view is still logged with type 0 when requested.
            foreach (System.Data.DataRowView drv in dv)
            {
                try
                {
                    // Masking keeps empty values empty and replaces any non-empty name, full name,
                    // phone, address, website or email with "***". For example, CPhone "" stays ""
                    // and "12345" becomes "***". Fields outside this block are shown unmasked.
                    if (iCustomerSecrecyFlagParam == 1)
                    {
                        info.name = drv["CName"].ToString();
                        if (info.name != "")
                        {
                            info.name = "***";
                        }
                        info.name1 = drv["CAllName"].ToString();
                        if (info.name1 != "")
                        {
                            info.name1 = "***";
                        }
                        if (drv["CPhone"].ToString() != "")
                        {
                            info.ext1 = new Entity.Basic.company_ext() { field = "电话", value = "***" };
                        }
                        else
                        {
                            info.ext1 = new Entity.Basic.company_ext() { field = "电话", value = drv["CPhone"].ToString() };
                        }
                        if (drv["CDress"].ToString() != "")
                        {
                            info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = "***" };
                        }
                        else
                        {
                            info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = drv["CDress"].ToString() };
                        }
                        if (drv["CNet"].ToString() != "")
                        {
                            info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = "***" };
                        }
                        else
                        {
                            info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = drv["CNet"].ToString() };
                        }
                        if (drv["CMail"].ToString() != "")
                        {
                            info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = "***" };
                        }
                        else
                        {
                            info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = drv["CMail"].ToString() };
                        }

                    }
                    else
                    {
                        info.name = drv["CName"].ToString();

                        info.name1 = drv["CAllName"].ToString();
                        info.ext1 = new Entity.Basic.company_ext() { field = "电话", value = drv["CPhone"].ToString() };
                        info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = drv["CDress"].ToString() };
                        info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = drv["CNet"].ToString() };
                        info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = drv["CMail"].ToString() };


                    }
                    info.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                    info.industry2 = "";
                    info.industry1 = "";
                    info.job_count = drv["ProCnt"].ToString();
                    // Same ProCnt repair as the single-argument loader. It writes using iID, which
                    // may already be the newly created ID.
                    if (drv["ProCnt"].ToString() == "0" && drv["CustomerType"].ToString() == "1")
                    {
                        object objProCnt = ta.ExecuteScalar("select count(1) from keyproject where PCustomer=" + iID.ToString());
                        if (!Convert.IsDBNull(objProCnt) && objProCnt != null && objProCnt.ToString() != "0")
                        {
                            info.job_count = objProCnt.ToString();
                            strQuery = " update keycustomer set ProCnt=" + objProCnt.ToString() + " where id=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                        }
                    }
                    info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                    info.contract_count = int.Parse(drv["HTCnt"].ToString());
                    info.targetcompany_count = 0;
                    DataView dvA01 = GlobalView.GetGlobalA01();
                    Entity.Basic.company_addedBy add_add = new Entity.Basic.company_addedBy();
                    add_add.id = int.Parse(drv["CCreater"].ToString());
                    dvA01.RowFilter = "A0188=" + drv["CCreater"].ToString();
                    if (dvA01.Count > 0)
                    {
                        add_add.chineseName = dvA01[0]["A0101"].ToString();
                        add_add.englishName = dvA01[0]["A0101"].ToString();
                    }
                    info.addedBy = add_add;
                    info.type = "generated";
                    // Codes 1, 2, 3, 5, 6 and 7 are also stored in iIDType for the view log.
                    if (drv["CustomerType"].ToString() == "1")
                    {
                        iIDType = 1;
                        info.type = "client";
                    }
                    else if (drv["CustomerType"].ToString() == "2")
                    {
                        iIDType = 2;
                        info.type = "bding";
                    }
                    else if (drv["CustomerType"].ToString() == "3")
                    {
                        iIDType = 3;
                        info.type = "normal";
                    }
                    else if (drv["CustomerType"].ToString() == "5")
                    {
                        iIDType = 5;
                        info.type = "history-company";
                    }
                    else if (drv["CustomerType"].ToString() == "6")
                    {
                        iIDType = 6;
                        info.type = "self";
                    }
                    else if (drv["CustomerType"].ToString() == "7")
                    {
                        iIDType = 7;
                        info.type = "training";
                    }
                    // Same fallback as the single-argument loader: a BDUser of 0 uses CCreater.
                    // The htsheetshow test below compares the user with this result.
                    int iBDUser = int.Parse(drv["BDUser"].ToString());
                    if (iBDUser == 0)
                    {
                        iBDUser = int.Parse(drv["CCreater"].ToString());
                    }
                    Entity.Basic.company_bd bd = new Entity.Basic.company_bd();
                    {
                        bd.id = iBDUser;
                        dvA01.RowFilter = "A0188=" + iBDUser;
                        if (dvA01.Count > 0)
                        {
                            bd.chineseName = dvA01[0]["A0101"].ToString();
                            bd.englishName = dvA01[0]["A0101"].ToString();
                        }
                    }
                    info.bd = bd;
                    info.dateAdded = drv["CTime"].ToString();
                    info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                    info.verifystatus = "Verified";
                    info.todo_count = int.Parse(drv["todocnt"].ToString());
                    info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM"].ToString()) };
                    info.lastUpdateDate = drv["LastDate"].ToString();
                    info.people_count = int.Parse(drv["CVCnt"].ToString());
                    info.customFolder = "1" + drv["FolderID"].ToString();
                    // customFolderName looks up the folder's MC0000 text, which costs one more
                    // query per load. customFolder above keeps the code with "1" in front.
                    info.customFolderName = GetClientFolderIDMC(drv["FolderID"].ToString());
                    info.invoice_count = int.Parse(drv["InvoiceCnt"].ToString());
                    info.past_people_count = int.Parse(drv["LSRCnt"].ToString());
                    if (!System.Convert.IsDBNull(drv["cfax"]) && drv["cfax"] != null)
                    {
                        info.fax = drv["cfax"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drv["cremark"]) && drv["cremark"] != null)
                    {
                        info.customerprofile = drv["cremark"].ToString();
                    }
                    else
                    {
                        info.customerprofile = "";
                    }
                    if (!System.Convert.IsDBNull(drv["cremark1"]) && drv["cremark1"] != null)
                    {
                        info.unnamed = drv["cremark1"].ToString();
                    }
                    else
                    {
                        info.unnamed = "";
                    }
                    // MaintenancePerson is split on commas, and each non-blank entry becomes a
                    // user with its A0101 name, so "5,12," gives users 5 and 12. A non-numeric
                    // entry ends the loop through the inner catch, keeping the users added before
                    // it.
                    if (!System.Convert.IsDBNull(drv["MaintenancePerson"]) && drv["MaintenancePerson"] != null)
                    {
                        if (drv["MaintenancePerson"].ToString() != "")
                        {
                            try
                            {
                                string strMtPerson = drv["MaintenancePerson"].ToString();
                                foreach (string strMt in strMtPerson.Split(','))
                                {
                                    if (strMt.Trim() != "")
                                    {
                                        info.MaintenanceUser.Add(new Entity.OA.user() { id = int.Parse(strMt.Trim()), name = GlobalView.GetChineseA0101byA0188(strMt.Trim()) });
                                    }
                                }
                            }
                            catch (System.Exception exx)
                            {
                            }
                        }
                    }
                    info.paytitle = drv["PayTitle"].ToString();
                    info.isattentioned = 0;
                    // Same ';'-wrapped attention test as the list mappers.
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + iUserID.ToString() + ";") >= 0)
                    {
                        info.isattentioned = 1;
                    }
                    //客户自定义文件夹
                    strQuery = "select FolderID from KeyCustomer_SC where SCUser=" + iUserID.ToString() + " and CustomerID=" + iID.ToString();
                    // The user's own folder links come from KeyCustomer_SC. Each row's FolderID is
                    // added without the blank check the list mappers use.
                    System.Data.SqlClient.SqlDataReader sdrSC = ta.ExecuteReader(strQuery);
                    while (sdrSC.Read())
                    {
                        info.folders.Add(sdrSC["FolderID"].ToString());
                    }
                    // The reader and then the TDataAccess are closed before the remaining fields
                    // are copied; drv belongs to an in-memory DataView and needs no connection.
                    sdrSC.Close();
                    ta.Close();
                    info.scale = drv["Cscale"].ToString();
                    info.salaryStructure = drv["salaryStructure"].ToString();
                    info.product = drv["product"].ToString();
                    info.production = drv["production"].ToString();
                    info.opponent = drv["opponent"].ToString();
                    info.workday = drv["workday"].ToString();
                    info.welfare1 = drv["welfare1"].ToString();
                    info.welfare2 = drv["welfare2"].ToString();
                    // share must be integer text; isnull in the query turns NULL into 0. iright
                    // copies the result of the two checks above.
                    info.ishare = int.Parse(drv["share"].ToString());
                    info.iright = iIRight;
                    info.listcnt = int.Parse(drv["listcnt"].ToString());
                    info.outcvcnt = int.Parse(drv["OutCVCnt"].ToString());
                    info.established_time = drv["establishedtime"].ToString();
                    // AnotherNames and Tags are turned into lists by GlobalCandidate.GetTagsList.
                    info.anothernames = Logic.GlobalCandidate.GetTagsList(drv["AnotherNames"].ToString());
                    info.source = drv["CF1"].ToString();
                    info.culture = drv["culture"].ToString();
                    info.interviewprocess = drv["interviewprocess"].ToString();
                    info.nature = drv["CType"].ToString();
                    info.developmentphase = drv["developmentphase"].ToString();
                    // status is set only for a non-blank cusstatus; a blank one leaves info.status
                    // unassigned here.
                    if (drv["cusstatus"].ToString().Trim() != "")
                    {
                        info.status = GetBasicStatus(drv["cusstatus"].ToString());
                    }
                    // TargetCnt and MapCnt default to 0 in the query, so they still parse when the
                    // column is NULL.
                    info.targetcnt = int.Parse(drv["TargetCnt"].ToString());
                    info.tags = Logic.GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                    info.organization = drv["organization"].ToString();
                    info.strategy = drv["strategy"].ToString();
                    info.domain1 = drv["domain1"].ToString();
                    info.bg = drv["bg"].ToString();
                    info.mapcnt = int.Parse(drv["MapCnt"].ToString());
                    // With the contract-visibility flag on, htsheetshow is "2" unless the user is
                    // the BD user, the creator, or appears in MaintenancePerson. iBDUser already
                    // falls back to CCreater when BDUser is 0. The MaintenancePerson test matches
                    // the user ID as a whole comma-separated entry.
                    if (GlobalView.GetHTShowFlagParam() == "1" && iUserID != -99)//1.开启了1/2合同业绩取1-合同人查看权限功能 
                    {
                        if (iBDUser != iUserID && drv["CCreater"].ToString() != iUserID.ToString() && ("," + drv["MaintenancePerson"].ToString().Replace(" ", "") + ",").IndexOf("," + iUserID.ToString() + ",") < 0)
                        {
                            info.htsheetshow = "2";
                        }
                        else
                        {
                            info.htsheetshow = "1";
                        }
                    }
                    else
                    {
                        // With the flag off, or for user -99, htsheetshow is "1".
                        info.htsheetshow = "1";
                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            //保存用户浏览痕迹
            if (blSaveZPSS1Cus)
            {
                // The view is logged for every real user. User -99 is logged only in demo mode or
                // when GlobalDorneRenZhaoPin is 0.
                if (iUserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                {
                    // The delete removes this customer's rows for every user before the insert, so
                    // after this call ZPSS1_Cus holds a single row for this customer, naming the
                    // last viewer. KeyCustomerClick gets one new row per view. All three
                    // statements go to the server in one batch.
                    strQuery = "delete from ZPSS1_Cus where CustomerID=" + iID.ToString();
                    strQuery = strQuery + " insert into ZPSS1_Cus (CustomerID,A0188,ClickTime,CustomerType) values (" + iID.ToString() + "," + iUserID.ToString() + ",getdate()," + iIDType.ToString() + ")";
                    strQuery = strQuery + " insert into KeyCustomerClick (CID,A0188,ClickTime) values (" + iID.ToString() + "," + iUserID.ToString() + ",getdate())";
                    ta.ExecuteNonQuery(strQuery);
                }

            }
            return info;
        }
        /// <summary>
        /// 新增一些字段的查询
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iUserID"></param>
        /// <param name="blSaveZPSS1Cus"></param>
        /// <returns></returns>
        public static Entity.Basic.company_companymorefield GetCustomerInfoByIDMoreField(int iID, int iUserID, bool blSaveZPSS1Cus)
        {
            // Detail load in the same order as the three-argument GetCustomerInfoByID, but
            // returning company_companymorefield with MoreF1 to MoreF30 and three industry slots.
            // It has no secrecy masking and none of the tags, culture or similar extended fields.
            // Its view log only inserts into ZPSS1_Cus, with no delete and no KeyCustomerClick
            // row.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            int iIDType = 0;
            int iIRight = 1;//用户具有权限
            Entity.Basic.company_companymorefield info = new Entity.Basic.company_companymorefield();
            info.id = iID;
            info.type = "client";
            strQuery = "select isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,CScope1,CScope2,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(CScopeBM1,'99') CScopeBM1,isnull(CScopeBM2,'99') CScopeBM2,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15,isnull(MoreF16,'') MoreF16,isnull(MoreF17,'') MoreF17,isnull(MoreF18,'') MoreF18,isnull(MoreF19,'') MoreF19,isnull(MoreF20,'') MoreF20,isnull(MoreF21,'') MoreF21,isnull(MoreF22,'') MoreF22,isnull(MoreF23,'') MoreF23,isnull(MoreF24,'') MoreF24,isnull(MoreF25,'') MoreF25,isnull(MoreF26,'') MoreF26,isnull(MoreF27,'') MoreF27,isnull(MoreF28,'') MoreF28,isnull(MoreF29,'') MoreF29,isnull(MoreF30,'') MoreF30 from keycustomer where ID=" + iID.ToString();
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            // Same resume fallback as the three-argument loader: it creates a KeyCustomer row and
            // switches iID to the new ID.
            if (dv.Count == 0)//corresume的F4字段，本身是一段字符串，现在是ID，如果是老数据，怎么查。
            {
                try
                {
                    strQuery = "select F4 from zpresumeinfo where F4ID=" + iID.ToString();
                    object obj = ta.ExecuteScalar(strQuery);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        //添加到客户表
                        strQuery = "insert into KeyCustomer (share,CName,CCreater,CTime,FolderID) values (1,'" + obj.ToString().Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'-1'); SELECT @@IDENTITY ";
                        object objNewID = int.Parse(ta.ExecuteScalar(strQuery).ToString());
                        if (!Convert.IsDBNull(objNewID) && objNewID != null)
                        {
                            strQuery = "insert into KeyDelCustomerOldID (CName,OldID,NewID) values ('" + obj.ToString().Replace("'", "''") + "'," + iID.ToString() + "," + objNewID.ToString() + ")";
                            ta.ExecuteNonQuery(strQuery);
                            //更新重复客户ID
                            strQuery = "update ZPResumeInfo set F4ID=" + objNewID.ToString() + " where F4ID=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                            //把客户ID赋成新的
                            iID = int.Parse(objNewID.ToString());
                            strQuery = "select isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,CScope1,CScope2,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(CScopeBM1,'99') CScopeBM1,isnull(CScopeBM2,'99') CScopeBM2,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from keycustomer where ID=" + iID.ToString();
                            dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            // Only the right flag is checked here. There is no secrecy step, so contact fields are
            // never masked.
            if (GlobalView.GetProjectCustomerRightFlagParam() == "1" && iUserID != -99)//用户需要基于权限和保密查询，只显示有权限的公司
            {
                //如果客户ID不包含在这个权限范围内，属于无权限状态
                strQuery = "select count(id) from keycustomer where id=" + iID.ToString() + " and " + Logic.GlobalCompany.GetCustomerAssign1(iUserID);
                if (ta.ExecuteScalar(strQuery).ToString() == "0")
                {
                    iIRight = 2;
                }
            }
            foreach (System.Data.DataRowView drv in dv)
            {
                try
                {
                    info.name = drv["CName"].ToString();
                    info.name1 = drv["CAllName"].ToString();
                    info.ext1 = new Entity.Basic.company_ext() { field = "电话", value = drv["CPhone"].ToString() };
                    info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = drv["CDress"].ToString() };
                    info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = drv["CNet"].ToString() };
                    info.ext4 = new Entity.Basic.company_ext() { field = "邮箱", value = drv["CMail"].ToString() };
                    info.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                    info.job_count = drv["ProCnt"].ToString();
                    // Same ProCnt repair as the other detail loaders.
                    if (drv["ProCnt"].ToString() == "0" && drv["CustomerType"].ToString() == "1")
                    {
                        object objProCnt = ta.ExecuteScalar("select count(1) from keyproject where PCustomer=" + iID.ToString());
                        if (!Convert.IsDBNull(objProCnt) && objProCnt != null && objProCnt.ToString() != "0")
                        {
                            info.job_count = objProCnt.ToString();
                            strQuery = " update keycustomer set ProCnt=" + objProCnt.ToString() + " where id=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                        }
                    }
                    info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                    info.contract_count = int.Parse(drv["HTCnt"].ToString());
                    info.targetcompany_count = 0;
                    DataView dvA01 = GlobalView.GetGlobalA01();
                    Entity.Basic.company_addedBy add_add = new Entity.Basic.company_addedBy();
                    add_add.id = int.Parse(drv["CCreater"].ToString());
                    dvA01.RowFilter = "A0188=" + drv["CCreater"].ToString();
                    if (dvA01.Count > 0)
                    {
                        add_add.chineseName = dvA01[0]["A0101"].ToString();
                        add_add.englishName = dvA01[0]["A0101"].ToString();
                    }
                    info.addedBy = add_add;
                    info.type = "generated";
                    if (drv["CustomerType"].ToString() == "1")
                    {
                        iIDType = 1;
                        info.type = "client";
                    }
                    else if (drv["CustomerType"].ToString() == "2")
                    {
                        iIDType = 2;
                        info.type = "bding";
                    }
                    else if (drv["CustomerType"].ToString() == "3")
                    {
                        iIDType = 3;
                        info.type = "normal";
                    }
                    else if (drv["CustomerType"].ToString() == "5")
                    {
                        iIDType = 5;
                        info.type = "history-company";
                    }
                    else if (drv["CustomerType"].ToString() == "6")
                    {
                        iIDType = 6;
                        info.type = "self";
                    }
                    else if (drv["CustomerType"].ToString() == "7")
                    {
                        iIDType = 7;
                        info.type = "training";
                    }
                    // The thirty MoreF values are copied as text; isnull in the query turns NULL
                    // into "".
                    info.moref1 = drv["MoreF1"].ToString();
                    info.moref2 = drv["MoreF2"].ToString();
                    info.moref3 = drv["MoreF3"].ToString();
                    info.moref4 = drv["MoreF4"].ToString();
                    info.moref5 = drv["MoreF5"].ToString();
                    info.moref6 = drv["MoreF6"].ToString();
                    info.moref7 = drv["MoreF7"].ToString();
                    info.moref8 = drv["MoreF8"].ToString();
                    info.moref9 = drv["MoreF9"].ToString();
                    info.moref10 = drv["MoreF10"].ToString();
                    info.moref11 = drv["MoreF11"].ToString();
                    info.moref12 = drv["MoreF12"].ToString();
                    info.moref13 = drv["MoreF13"].ToString();
                    info.moref14 = drv["MoreF14"].ToString();
                    info.moref15 = drv["MoreF15"].ToString();
                    info.moref16 = drv["MoreF16"].ToString();
                    info.moref17 = drv["MoreF17"].ToString();
                    info.moref18 = drv["MoreF18"].ToString();
                    info.moref19 = drv["MoreF19"].ToString();
                    info.moref20 = drv["MoreF20"].ToString();
                    info.moref21 = drv["MoreF21"].ToString();
                    info.moref22 = drv["MoreF22"].ToString();
                    info.moref23 = drv["MoreF23"].ToString();
                    info.moref24 = drv["MoreF24"].ToString();
                    info.moref25 = drv["MoreF25"].ToString();
                    info.moref26 = drv["MoreF26"].ToString();
                    info.moref27 = drv["MoreF27"].ToString();
                    info.moref28 = drv["MoreF28"].ToString();
                    info.moref29 = drv["MoreF29"].ToString();
                    info.moref30 = drv["MoreF30"].ToString();
                    int iBDUser = int.Parse(drv["BDUser"].ToString());
                    if (iBDUser == 0)
                    {
                        iBDUser = int.Parse(drv["CCreater"].ToString());
                    }
                    Entity.Basic.company_bd bd = new Entity.Basic.company_bd();
                    {
                        bd.id = iBDUser;
                        dvA01.RowFilter = "A0188=" + iBDUser;
                        if (dvA01.Count > 0)
                        {
                            bd.chineseName = dvA01[0]["A0101"].ToString();
                            bd.englishName = dvA01[0]["A0101"].ToString();
                        }
                    }
                    info.bd = bd;
                    info.dateAdded = drv["CTime"].ToString();
                    info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                    info.verifystatus = "Verified";
                    info.todo_count = int.Parse(drv["todocnt"].ToString());
                    // Each of the three industry codes defaults to '99' in the query and gets its
                    // name from GetGlobalIndustryMC.
                    info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM"].ToString()) };
                    info.industry1 = new Entity.Basic.company_industry() { id = drv["CScopeBM1"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM1"].ToString()) };
                    info.industry2 = new Entity.Basic.company_industry() { id = drv["CScopeBM2"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM2"].ToString()) };
                    info.lastUpdateDate = drv["LastDate"].ToString();
                    info.people_count = int.Parse(drv["CVCnt"].ToString());
                    info.customFolder = "1" + drv["FolderID"].ToString();
                    info.customFolderName = GetClientFolderIDMC(drv["FolderID"].ToString());
                    info.invoice_count = int.Parse(drv["InvoiceCnt"].ToString());
                    info.past_people_count = int.Parse(drv["LSRCnt"].ToString());
                    if (!System.Convert.IsDBNull(drv["cfax"]) && drv["cfax"] != null)
                    {
                        info.fax = drv["cfax"].ToString();
                    }
                    // Unlike the three-argument loader, a NULL cremark or cremark1 leaves
                    // customerprofile or unnamed unassigned instead of setting "".
                    if (!System.Convert.IsDBNull(drv["cremark"]) && drv["cremark"] != null)
                    {
                        info.customerprofile = drv["cremark"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drv["cremark1"]) && drv["cremark1"] != null)
                    {
                        info.unnamed = drv["cremark1"].ToString();
                    }
                    // Same comma-split of MaintenancePerson into users as the three-argument
                    // loader.
                    if (!System.Convert.IsDBNull(drv["MaintenancePerson"]) && drv["MaintenancePerson"] != null)
                    {
                        if (drv["MaintenancePerson"].ToString() != "")
                        {
                            try
                            {
                                string strMtPerson = drv["MaintenancePerson"].ToString();
                                foreach (string strMt in strMtPerson.Split(','))
                                {
                                    if (strMt.Trim() != "")
                                    {
                                        info.MaintenanceUser.Add(new Entity.OA.user() { id = int.Parse(strMt.Trim()), name = GlobalView.GetChineseA0101byA0188(strMt.Trim()) });
                                    }
                                }
                            }
                            catch (System.Exception exx)
                            {
                            }
                        }
                    }
                    info.paytitle = drv["PayTitle"].ToString();
                    info.isattentioned = 0;
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + iUserID.ToString() + ";") >= 0)
                    {
                        info.isattentioned = 1;
                    }
                    //客户自定义文件夹
                    strQuery = "select FolderID from KeyCustomer_SC where SCUser=" + iUserID.ToString() + " and CustomerID=" + iID.ToString();
                    // Same per-user folder read from KeyCustomer_SC, after which the reader and
                    // the TDataAccess are closed.
                    System.Data.SqlClient.SqlDataReader sdrSC = ta.ExecuteReader(strQuery);
                    while (sdrSC.Read())
                    {
                        info.folders.Add(sdrSC["FolderID"].ToString());
                    }
                    sdrSC.Close();
                    ta.Close();
                    info.scale = drv["Cscale"].ToString();
                    info.salaryStructure = drv["salaryStructure"].ToString();
                    info.product = drv["product"].ToString();
                    info.production = drv["production"].ToString();
                    info.opponent = drv["opponent"].ToString();
                    info.workday = drv["workday"].ToString();
                    info.welfare1 = drv["welfare1"].ToString();
                    info.welfare2 = drv["welfare2"].ToString();
                    info.ishare = int.Parse(drv["share"].ToString());
                    info.iright = iIRight;
                }
                catch (System.Exception ex)
                {
                }
            }
            //保存用户浏览痕迹
            if (blSaveZPSS1Cus)
            {
                // Uses the same user rule as the other loaders but a plain insert, so repeat views
                // add more ZPSS1_Cus rows for one customer. quick_search's recent mode skips those
                // repeated IDs.
                if (iUserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                {
                    strQuery = "insert into ZPSS1_Cus (CustomerID,A0188,ClickTime,CustomerType) values (" + iID.ToString() + "," + iUserID.ToString() + ",getdate()," + iIDType.ToString() + ")";
                    ta.ExecuteNonQuery(strQuery);
                }

            }
            return info;
        }
        /// <summary>
        /// 派工开放平台用的添加了权限控制
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iUserID"></param>
        /// <param name="blSaveZPSS1Cus"></param>
        /// <returns></returns>
        public static Entity.Basic.company_companymorefield GetCustomerInfoByIDMoreFieldOpen(int iID, int iUserID, bool blSaveZPSS1Cus)
        {
            // Same load, resume fallback and right check as GetCustomerInfoByIDMoreField, but the
            // query also excludes FolderID '-1' and reads LiveProCnt. The mapping leaves out
            // phone, email, creator, BD user, folders, maintenance users, the attention flag and
            // most counts.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            int iIDType = 0;
            int iIRight = 1;//用户具有权限
            Entity.Basic.company_companymorefield info = new Entity.Basic.company_companymorefield();
            info.id = iID;
            info.type = "client";
            // Rows whose FolderID is '-1' are excluded; a NULL FolderID counts as '' and passes.
            strQuery = "select isnull(LiveProCnt,0) LiveProCnt,isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,CScope1,CScope2,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(CScopeBM1,'99') CScopeBM1,isnull(CScopeBM2,'99') CScopeBM2,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15,isnull(MoreF16,'') MoreF16,isnull(MoreF17,'') MoreF17,isnull(MoreF18,'') MoreF18,isnull(MoreF19,'') MoreF19,isnull(MoreF20,'') MoreF20,isnull(MoreF21,'') MoreF21,isnull(MoreF22,'') MoreF22,isnull(MoreF23,'') MoreF23,isnull(MoreF24,'') MoreF24,isnull(MoreF25,'') MoreF25,isnull(MoreF26,'') MoreF26,isnull(MoreF27,'') MoreF27,isnull(MoreF28,'') MoreF28,isnull(MoreF29,'') MoreF29,isnull(MoreF30,'') MoreF30 from keycustomer where isnull(FolderID,'')<>'-1' and ID=" + iID.ToString();
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            if (dv.Count == 0)//corresume的F4字段，本身是一段字符串，现在是ID，如果是老数据，怎么查。
            {
                try
                {
                    strQuery = "select F4 from zpresumeinfo where F4ID=" + iID.ToString();
                    object obj = ta.ExecuteScalar(strQuery);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        //添加到客户表
                        strQuery = "insert into KeyCustomer (share,CName,CCreater,CTime,FolderID) values (1,'" + obj.ToString().Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'-1'); SELECT @@IDENTITY ";
                        object objNewID = int.Parse(ta.ExecuteScalar(strQuery).ToString());
                        if (!Convert.IsDBNull(objNewID) && objNewID != null)
                        {
                            strQuery = "insert into KeyDelCustomerOldID (CName,OldID,NewID) values ('" + obj.ToString().Replace("'", "''") + "'," + iID.ToString() + "," + objNewID.ToString() + ")";
                            ta.ExecuteNonQuery(strQuery);
                            //更新重复客户ID
                            strQuery = "update ZPResumeInfo set F4ID=" + objNewID.ToString() + " where F4ID=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                            //把客户ID赋成新的
                            iID = int.Parse(objNewID.ToString());
                            strQuery = "select isnull(LiveProCnt,0) LiveProCnt,isnull(share,0) share,isnull(AttentionedList,'') AttentionedList,isnull(PayTitle,'') PayTitle,isnull(MaintenancePerson,'') MaintenancePerson,isnull(InvoiceCnt,0) InvoiceCnt,isnull(FolderID,'') FolderID,isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,CScope1,CScope2,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt,isnull(todocnt,0) todocnt,isnull(CScopeBM,'99') CScopeBM,isnull(CScopeBM1,'99') CScopeBM1,isnull(CScopeBM2,'99') CScopeBM2,isnull(LSRCnt,0) LSRCnt,cfax,cremark,cremark1,isnull(CMail,'') CMail,isnull(CScale,'') CScale,isnull(salaryStructure,'') salaryStructure,isnull(product,'') product,isnull(production,'') production,isnull(opponent,'') opponent,isnull(workday,'') workday,isnull(welfare1,'') welfare1,isnull(welfare2,'') welfare2,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from keycustomer where isnull(FolderID,'')<>'-1' and ID=" + iID.ToString();
                            dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                }
            }
            if (GlobalView.GetProjectCustomerRightFlagParam() == "1" && iUserID != -99)//用户需要基于权限和保密查询，只显示有权限的公司
            {
                //如果客户ID不包含在这个权限范围内，属于无权限状态
                strQuery = "select count(id) from keycustomer where id=" + iID.ToString() + " and " + Logic.GlobalCompany.GetCustomerAssign1(iUserID);
                if (ta.ExecuteScalar(strQuery).ToString() == "0")
                {
                    iIRight = 2;
                }
            }
            foreach (System.Data.DataRowView drv in dv)
            {
                try
                {
                    info.name = drv["CName"].ToString();
                    info.name1 = drv["CAllName"].ToString();
                    info.ext2 = new Entity.Basic.company_ext() { field = "地址", value = drv["CDress"].ToString() };
                    info.ext3 = new Entity.Basic.company_ext() { field = "网址", value = drv["CNet"].ToString() };

                    // job_count is assigned only here, when the repair finds a nonzero count for a
                    // type 1 customer. Otherwise this method does not set it.
                    if (drv["ProCnt"].ToString() == "0" && drv["CustomerType"].ToString() == "1")
                    {
                        object objProCnt = ta.ExecuteScalar("select count(1) from keyproject where PCustomer=" + iID.ToString());
                        if (!Convert.IsDBNull(objProCnt) && objProCnt != null && objProCnt.ToString() != "0")
                        {
                            info.job_count = objProCnt.ToString();
                            strQuery = " update keycustomer set ProCnt=" + objProCnt.ToString() + " where id=" + iID.ToString();
                            ta.ExecuteNonQuery(strQuery);
                        }
                    }
                    info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                    info.targetcompany_count = 0;
                    info.type = "generated";
                    if (drv["CustomerType"].ToString() == "1")
                    {
                        iIDType = 1;
                        info.type = "client";
                    }
                    else if (drv["CustomerType"].ToString() == "2")
                    {
                        iIDType = 2;
                        info.type = "bding";
                    }
                    else if (drv["CustomerType"].ToString() == "3")
                    {
                        iIDType = 3;
                        info.type = "normal";
                    }
                    else if (drv["CustomerType"].ToString() == "5")
                    {
                        iIDType = 5;
                        info.type = "history-company";
                    }
                    else if (drv["CustomerType"].ToString() == "6")
                    {
                        iIDType = 6;
                        info.type = "self";
                    }
                    else if (drv["CustomerType"].ToString() == "7")
                    {
                        iIDType = 7;
                        info.type = "training";
                    }
                    info.moref1 = drv["MoreF1"].ToString();
                    info.moref2 = drv["MoreF2"].ToString();
                    info.moref3 = drv["MoreF3"].ToString();
                    info.moref4 = drv["MoreF4"].ToString();
                    info.moref5 = drv["MoreF5"].ToString();
                    info.moref6 = drv["MoreF6"].ToString();
                    info.moref7 = drv["MoreF7"].ToString();
                    info.moref8 = drv["MoreF8"].ToString();
                    info.moref9 = drv["MoreF9"].ToString();
                    info.moref10 = drv["MoreF10"].ToString();
                    info.moref11 = drv["MoreF11"].ToString();
                    info.moref12 = drv["MoreF12"].ToString();
                    info.moref13 = drv["MoreF13"].ToString();
                    info.moref14 = drv["MoreF14"].ToString();
                    info.moref15 = drv["MoreF15"].ToString();
                    info.moref16 = drv["MoreF16"].ToString();
                    info.moref17 = drv["MoreF17"].ToString();
                    info.moref18 = drv["MoreF18"].ToString();
                    info.moref19 = drv["MoreF19"].ToString();
                    info.moref20 = drv["MoreF20"].ToString();
                    info.moref21 = drv["MoreF21"].ToString();
                    info.moref22 = drv["MoreF22"].ToString();
                    info.moref23 = drv["MoreF23"].ToString();
                    info.moref24 = drv["MoreF24"].ToString();
                    info.moref25 = drv["MoreF25"].ToString();
                    info.moref26 = drv["MoreF26"].ToString();
                    info.moref27 = drv["MoreF27"].ToString();
                    info.moref28 = drv["MoreF28"].ToString();
                    info.moref29 = drv["MoreF29"].ToString();
                    info.moref30 = drv["MoreF30"].ToString();
                    // dateAdded and lastUpdateDate are the columns' plain ToString text, not
                    // reformatted.
                    info.dateAdded = drv["CTime"].ToString();
                    info.activity_count = int.Parse(drv["RemarkCount"].ToString());
                    info.verifystatus = "Verified";
                    info.industry = new Entity.Basic.company_industry() { id = drv["CScopeBM"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM"].ToString()) };
                    info.industry1 = new Entity.Basic.company_industry() { id = drv["CScopeBM1"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM1"].ToString()) };
                    info.industry2 = new Entity.Basic.company_industry() { id = drv["CScopeBM2"].ToString(), name = GlobalView.GetGlobalIndustryMC(drv["CScopeBM2"].ToString()) };
                    info.lastUpdateDate = drv["LastDate"].ToString();
                    if (!System.Convert.IsDBNull(drv["cfax"]) && drv["cfax"] != null)
                    {
                        info.fax = drv["cfax"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drv["cremark"]) && drv["cremark"] != null)
                    {
                        info.customerprofile = drv["cremark"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drv["cremark1"]) && drv["cremark1"] != null)
                    {
                        info.unnamed = drv["cremark1"].ToString();
                    }
                    info.scale = drv["Cscale"].ToString();
                    info.salaryStructure = drv["salaryStructure"].ToString();
                    info.product = drv["product"].ToString();
                    info.production = drv["production"].ToString();
                    info.opponent = drv["opponent"].ToString();
                    info.workday = drv["workday"].ToString();
                    info.welfare1 = drv["welfare1"].ToString();
                    info.welfare2 = drv["welfare2"].ToString();
                    info.ishare = int.Parse(drv["share"].ToString());
                    info.iright = iIRight;
                    // LiveProCnt fills job_lievcount; among the ID-based loaders only this one
                    // reads that column.
                    info.job_lievcount = int.Parse(drv["LiveProCnt"].ToString());
                }
                catch (System.Exception ex)
                {
                }
            }
            //保存用户浏览痕迹
            if (blSaveZPSS1Cus)
            {
                // Logs the view with a plain insert under the same user rule as the other loaders.
                if (iUserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                {
                    strQuery = "insert into ZPSS1_Cus (CustomerID,A0188,ClickTime,CustomerType) values (" + iID.ToString() + "," + iUserID.ToString() + ",getdate()," + iIDType.ToString() + ")";
                    ta.ExecuteNonQuery(strQuery);
                }

            }
            return info;
        }
        /// <summary>
        /// Light loader for each quick_search hit that fills only id, names, city and type, with no
        /// visibility check. A missing ID returns id and type "client" alone. Codes 6 and 7 map to
        /// "generated" here.
        /// </summary>
        public static Entity.Basic.company_company GetCustomerInfoByIDForQuickSearch(int iID)
        {
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            string strQuery = "";
            Entity.Basic.company_company info = new Entity.Basic.company_company();
            info.id = iID;
            info.type = "client";
            // isnull turns a NULL CustomerType into 0, which is not listed and so gives
            // "generated".
            strQuery = "select ID,CName,CAllName,CDress,CustomerCity,isnull(CustomerType,0) CustomerType  from keycustomer where ID=" + iID.ToString();
            DataView dv = ta.ExecuteWithQuery(strQuery).Tables[0].DefaultView;
            foreach (System.Data.DataRowView drv in dv)
            {
                try
                {
                    info.name = drv["CName"].ToString();
                    info.name1 = drv["CAllName"].ToString();
                    info.city = new Entity.Basic.company_city() { id = GlobalView.GetGlobalCityBM(drv["CustomerCity"].ToString()), name = drv["CustomerCity"].ToString() };
                    info.type = "generated";
                    if (drv["CustomerType"].ToString() == "1")
                    {
                        info.type = "client";
                    }
                    else if (drv["CustomerType"].ToString() == "2")
                    {
                        info.type = "bding";
                    }
                    else if (drv["CustomerType"].ToString() == "3")
                    {
                        info.type = "normal";
                    }
                    else if (drv["CustomerType"].ToString() == "5")
                    {
                        info.type = "history-company";
                    }
                    info.verifystatus = "Verified";
                }
                catch (System.Exception ex)
                {
                }
            }
            return info;
        }



    }
}
