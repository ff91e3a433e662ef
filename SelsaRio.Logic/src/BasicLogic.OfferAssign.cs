/*
 * Reads and writes the database through TDataAccess with SQL strings built in place, acting for
 * the current user. It stores the flagged company-info text, runs quick searches over candidates,
 * companies and projects, and assembles the fee split shown for a pay record. It also returns a
 * user's last phone number and pushes a dial request to the user's registered mobile device. The
 * methods that query directly each create their own TDataAccess and close each reader before the
 * next query, so they share no state beyond user. Results come back as anonymous objects or
 * BaseEntity values whose property names form the shape callers receive.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SelsaRio.Logic
{
    public partial class BasicLogic:BaseLogic
    {
        #region 移动公司


        public SelsaRio.Entity.BaseEntity<Object, string> AddCompanyInfo(dynamic data)
        {
            LsDataAccess.TDataAccess m_daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            // Deleting every Flag=1 row before the insert means repeated calls replace the stored
            // text rather than add rows beside it.
            sql = "delete from KeyCompanyInfo where Flag=1";
            m_daccess.ExecuteNonQuery(sql);
            // Single quotes in content are doubled so the text stays inside the quoted SQL
            // literal; for example O'Neil is written as O''Neil.
            sql = "insert into KeyCompanyInfo (Flag,CreUser,CreDate,Content) values (1," + user.UserID + ",getdate(),'" + data.content.Replace("'", "''") + "')";
            m_daccess.ExecuteNonQuery(sql);

            // Success is reported whenever both statements return; nothing here catches, so a
            // failing statement throws out of the method.
            return new Entity.BaseEntity<object, string> { status = true, message = "移动成功" };
        }
        #endregion
        #region 搜索
        /// <summary>
        /// All three quick searches get the same text and the current user id; the anonymous
        /// property names are what the caller sees, so renaming them changes the returned shape.
        /// </summary>
        public object GetTotalSearch(string content)
        {
            var candidates_list = GlobalCandidate.quick_search(content, user.UserID);
            var companys_list = GlobalCompany.quick_search(content, user.UserID);
            var projects_list = GlobalProject.quick_search(content, user.UserID);
            var data1 = new { companys_list = companys_list, candidates_list = candidates_list, projects_list = projects_list };
            return data1;

        }

        /// <summary>
        /// This candidate-only variant passes rid through to quick_searchcv and wraps the result
        /// under the same candidates_list name as GetTotalSearch.
        /// </summary>
        public object GetTotalSearchCV(string content,int rid)
        {
            var candidates_list = GlobalCandidate.quick_searchcv(content, user.UserID, rid);
           
            var data1 = new { candidates_list = candidates_list};
            return data1;

        }
        #endregion 
        #region 获取入职费用分配
        /// <summary>
        /// Builds the fee split for pay record id in stages: header values from KeyLY_Pay1, then
        /// split rows (stored ones, or project-group members when id is 0), then a possible rebuild
        /// chosen by GetAssignDetailFlagParam, and last a project-resume lookup. The pid argument
        /// is read only when id is 0; pid and rid in the result come from the pay record.
        /// </summary>
        public object GetOfferAssign(int id, int pid, int rid)
        {
            LsDataAccess.TDataAccess m_daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            List<Entity.Basic.offer_assign> list_assign = new List<Entity.Basic.offer_assign>();
            // These defaults are returned as they are when no KeyLY_Pay1 row matches; for example
            // id 0 gives total 0, empty dates and pid and rid of "0".
            float entertotalmoney = 0;
            string oDate = "";
            string pid1 = "0"; string rid1 = "0";
            string remark = ""; string expectTime = "";
            // isnull turns null amounts into 0 so float.Parse gets a number; CreDate and
            // expectTime are not wrapped and are handled separately below.
            sql = "select isnull(FF1,0) FF1,isnull(FF11,0) FF11, isnull(FF2,0) FF2,isnull(FF21,0) FF21,isnull(FF3,0) FF3,isnull(FF31,0) FF31,isnull(FF4,0) FF4,isnull(FF41,0) FF41,isnull(FF5,0) FF5,isnull(FF51,0) FF51,isnull(FF6,0) FF6,isnull(FF61,0) FF61,isnull(AssignMoney,0) AssignMoney,CreDate,isnull(pid,0) pid,isnull(rid,0) rid,isnull(Note,'') Note,expectTime from KeyLY_Pay1 where id="+id.ToString();
            var d1 = m_daccess.ExecuteReader(sql);
                while (d1.Read())
                {
                    // Fields are filled in order inside one try, so a throw stops the rest: a null
                    // CreDate makes Convert.ToDateTime throw, leaving pid1, rid1, remark and
                    // expectTime at their defaults while the total already holds AssignMoney.
                    try
                    {
                        entertotalmoney = float.Parse(d1["AssignMoney"].ToString());
                        oDate = Convert.ToDateTime(d1["CreDate"]).ToString("yyyy-MM-dd");
                        pid1 = d1["PID"].ToString();
                        rid1 = d1["RID"].ToString();
                        remark = d1["Note"].ToString();
                        // expectTime stays an empty string when the column is null; otherwise it
                        // is formatted as yyyy-MM-dd like CreDate.
                        if (!Convert.IsDBNull(d1["expectTime"]) && d1["expectTime"] != null)
                        {
                            expectTime = Convert.ToDateTime(d1["expectTime"]).ToString("yyyy-MM-dd");
                        }

                    }
                    catch (Exception)
                    {

                    }
                }
                d1.Close();
                m_daccess.Close();
                // A new record (id 0) has no stored split, so up to two project-group members are
                // offered instead, each with its group type as role name and a share of 0.
                if (id == 0)
                {
                    sql = "select top 2 A0188,type AssignName,0 AssignValue from keyprojectgroup where PID=" + pid.ToString();
                }
                else
                {
                    sql = "select A0188,AssignName,isnull(AssignValue,0) AssignValue from KeyLYMoneyCash1 where PayID=" + id.ToString();
                }
                var d2 = m_daccess.ExecuteReader(sql);
                while (d2.Read())
                {
                    // A row whose A0188 or AssignValue does not parse is dropped without notice,
                    // so the list may hold fewer entries than rows read.
                    try
                    {
                        var data1 = new Entity.Basic.offer_assign();
                        data1.type = d2["AssignName"].ToString();
                        data1.userid = int.Parse(d2["A0188"].ToString());
                        // Only these stored or group rows get a display name; the rebuilt entries
                        // below carry userid, type and percent alone.
                        data1.username = Logic.GlobalView.GetChineseA0101byA0188(d2["A0188"].ToString());
                        data1.percent = float.Parse(d2["AssignValue"].ToString());
                        list_assign.Add(data1);
                    }
                    catch (Exception)
                    {

                    }
                }
                d2.Close();
                m_daccess.Close();

                //如果缺了固定角色的，替换掉
                if (Logic.GlobalView.GetAssignDetailFlagParam() == "1")
                {
                    sql = "select count(1) from KeyLY_Pay1 where id=" + id.ToString() + " and oldid is not null";
                    // count(1) always yields one row, so the parse gets a number; getHtId is 1
                    // when this record has an oldid.
                    int getHtId = int.Parse(m_daccess.ExecuteScalar(sql).ToString());
                    // The split is rebuilt when nothing was stored for this pay record, or when
                    // the record carries an oldid. In the second case the rebuilt rows replace
                    // the ones already in the list.
                    if (list_assign.Count == 0 || getHtId == 1)
                    {
                        list_assign = new List<Entity.Basic.offer_assign>();
                        // The rebuild reads the split rows of the invoice that KeyCusHT_Pay links
                        // through oldid; if none exist the list ends empty and the total 0,
                        // replacing whatever was read above.
                        sql = "select a0188,assignvalue,Revenue from KeyLYMoneyCash1 where iInvoiceID in (select oldid from KeyCusHT_Pay where oldid is not null and id=" + id.ToString() + ")";
                        var d4 = m_daccess.ExecuteReader(sql);
                        var ClientAssignId1 = false;
                        var ClientAssignId2 = false;
                        var ClientAssignId3 = false;
                        var ClientAssignId4 = false;
                        var ClientAssignId5 = false;
                        var ClientAssignId6 = false;
                        // The total is recomputed as the sum of Revenue over the rows that receive
                        // a role.
                        entertotalmoney = 0;
                        // Roles go by reading order: first row client, then client2, referee,
                        // principal, consultant and db. Each flag is set before parsing, so a row
                        // whose a0188 fails still uses up its role: if the first row is bad, the
                        // second becomes client2 and no client entry exists.
                        while (d4.Read())
                        {
                            try
                            {
                                if (!ClientAssignId1)
                                {
                                    ClientAssignId1 = true;
                                    var data1 = new Entity.Basic.offer_assign();
                                    data1.type = "client";
                                    data1.userid = int.Parse(d4["a0188"].ToString());
                                    // The stored assignvalue is copied unchanged as the
                                    // percentage, unlike the flag 2 branch, which derives it from
                                    // Revenue.
                                    data1.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data1);
                                    // Revenue is parsed after the entry is added, so an unparsable
                                    // Revenue keeps the entry but leaves it out of the total.
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId2)
                                {
                                    ClientAssignId2 = true;
                                    var data2 = new Entity.Basic.offer_assign();
                                    data2.type = "client2";
                                    data2.userid = int.Parse(d4["a0188"].ToString());
                                    data2.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data2);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId3)
                                {
                                    ClientAssignId3 = true;
                                    var data3 = new Entity.Basic.offer_assign();
                                    data3.type = "referee";
                                    data3.userid = int.Parse(d4["a0188"].ToString());
                                    data3.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data3);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId4)
                                {
                                    ClientAssignId4 = true;
                                    var data4 = new Entity.Basic.offer_assign();
                                    data4.type = "principal";
                                    data4.userid = int.Parse(d4["a0188"].ToString());
                                    data4.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data4);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId5)
                                {
                                    ClientAssignId5 = true;
                                    var data5 = new Entity.Basic.offer_assign();
                                    data5.type = "consultant";
                                    data5.userid = int.Parse(d4["a0188"].ToString());
                                    data5.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data5);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId6)
                                {
                                    ClientAssignId6 = true;
                                    var data6 = new Entity.Basic.offer_assign();
                                    data6.type = "db";
                                    data6.userid = int.Parse(d4["a0188"].ToString());
                                    data6.percent = float.Parse(d4["assignvalue"].ToString());
                                    list_assign.Add(data6);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                entertotalmoney = float.Parse(d4["AssignMoney"].ToString());
                                oDate = Convert.ToDateTime(d4["CreDate"]).ToString("yyyy-MM-dd");
                                pid1 = d4["PID"].ToString();
                                rid1 = d4["RID"].ToString();
                            }
                            catch (Exception)
                            {

                            }
                        }
                        d4.Close();
                        m_daccess.Close();
                    }
                    
                }
                else if (Logic.GlobalView.GetAssignDetailFlagParam() == "2")
                {
                    sql = "select count(1) from KeyLY_Pay1 where id=" + id.ToString() + " and oldid is not null";
                    int getHtId = int.Parse(m_daccess.ExecuteScalar(sql).ToString());
                    if (list_assign.Count == 0 || getHtId == 1)
                    {
                        list_assign = new List<Entity.Basic.offer_assign>();
                        // PayMoney of this record is the base against which each Revenue becomes a
                        // percentage.
                        sql = "select PayMoney from KeyCusHT_Pay where id=" + id.ToString();
                        // This parse is outside the per-row try, so a null PayMoney (empty string)
                        // throws out of the whole method. A missing pay row (null result) gives 0.
                        var paymoney = float.Parse((m_daccess.ExecuteScalar(sql) ?? "0").ToString());
                        // Unlike the flag 1 branch, rows are matched by PayID against the record's
                        // assignid rather than by invoice id against oldid.
                        sql = "select a0188,assignvalue,Revenue from KeyLYMoneyCash1 where PayID in (select assignid from KeyCusHT_Pay where oldid is not null and id=" + id.ToString() + ")";
                        var d4 = m_daccess.ExecuteReader(sql);
                        var ClientAssignId1 = false;
                        var ClientAssignId2 = false;
                        var ClientAssignId3 = false;
                        var ClientAssignId4 = false;
                        var ClientAssignId5 = false;
                        var ClientAssignId6 = false;
                        entertotalmoney = 0;
                        while (d4.Read())
                        {
                            try
                            {
                                if (!ClientAssignId1)
                                {
                                    ClientAssignId1 = true;
                                    var data1 = new Entity.Basic.offer_assign();
                                    data1.type = "client";
                                    data1.userid = int.Parse(d4["a0188"].ToString());
                                    // Percent is Revenue as a share of paymoney: Revenue 3000 of
                                    // paymoney 12000 gives 3000 / 12000 * 100 = 25. With paymoney
                                    // 0 the float division does not throw and yields Infinity, or
                                    // NaN when Revenue is also 0.
                                    data1.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data1);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId2)
                                {
                                    ClientAssignId2 = true;
                                    var data2 = new Entity.Basic.offer_assign();
                                    data2.type = "client2";
                                    data2.userid = int.Parse(d4["a0188"].ToString());
                                    data2.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data2);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId3)
                                {
                                    ClientAssignId3 = true;
                                    var data3 = new Entity.Basic.offer_assign();
                                    data3.type = "referee";
                                    data3.userid = int.Parse(d4["a0188"].ToString());
                                    data3.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data3);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId4)
                                {
                                    ClientAssignId4 = true;
                                    var data4 = new Entity.Basic.offer_assign();
                                    data4.type = "principal";
                                    data4.userid = int.Parse(d4["a0188"].ToString());
                                    data4.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data4);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId5)
                                {
                                    ClientAssignId5 = true;
                                    var data5 = new Entity.Basic.offer_assign();
                                    data5.type = "consultant";
                                    data5.userid = int.Parse(d4["a0188"].ToString());
                                    data5.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data5);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                if (!ClientAssignId6)
                                {
                                    ClientAssignId6 = true;
                                    var data6 = new Entity.Basic.offer_assign();
                                    data6.type = "db";
                                    data6.userid = int.Parse(d4["a0188"].ToString());
                                    data6.percent = float.Parse(d4["Revenue"].ToString()) / paymoney * 100;
                                    list_assign.Add(data6);
                                    entertotalmoney += float.Parse(d4["Revenue"].ToString());
                                    continue;
                                }
                                // A seventh or later row sets the total to paymoney in place of
                                // the Revenue sum.
                                entertotalmoney = paymoney;
                                oDate = Convert.ToDateTime(d4["CreDate"]).ToString("yyyy-MM-dd");
                                pid1 = d4["PID"].ToString();
                                rid1 = d4["RID"].ToString();
                            }
                            catch (Exception)
                            {

                            }
                        }
                        d4.Close();
                        m_daccess.Close();
                    }
                }
                // The project-resume link uses pid1 and rid1 from the pay record, or their "0"
                // defaults, not the pid and rid arguments.
                sql = "select id from keyprojectresume where pid=" + pid1 + " and rid=" + rid1;
                var view = m_daccess.ExecuteScalar(sql);
                if (Convert.IsDBNull(view) || view == null)
                {
                    // No match gives "0", so viewid is always a string.
                    view = "0";
                }
                // totalmoney is the value the last branch taken left behind: AssignMoney, the
                // Revenue sum, or paymoney.
                var data = new { enterid = id, totalmoney = entertotalmoney, cdate = oDate, pid = pid1, rid = rid1, viewid = view.ToString(), remark = remark, expectTime = expectTime, assignlist = list_assign };
                return data;

        }
        #endregion
        #region 手机拨打  
        public object GetLastPhone(string name)
        {
            LsDataAccess.TDataAccess m_daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            int a0188;
            // name is read as an A0188 number; text that does not parse becomes 0, so the lookup
            // runs for A0188=0 rather than failing.
            int.TryParse(name, out a0188);
            sql = "select Phone from KeyLastPhone where A0188="+a0188.ToString();
            var phone = m_daccess.ExecuteScalar(sql);
            // A missing row or a null Phone gives an empty phone; status is true either way.
            if (Convert.IsDBNull(phone) || phone == null)
            {
                phone = "";
            }
            var data1 = new { status = true, phone = phone.ToString() };
            return data1;

        }
        /// <summary>
        /// Sends the number to the current user's registered device as a push message; the result
        /// reports only whether the steps ran without throwing, not whether a push was sent.
        /// </summary>
        public SelsaRio.Entity.BaseEntity<string, string> PhoneCall(string phone)
        {
            LsDataAccess.TDataAccess m_daccess = new LsDataAccess.TDataAccess();
            string sql = "";
            try
            {
                object channelid = null;
                m_daccess.ExecuteScalar(sql);
                // If no row matches, channelid stays null and no push is sent; with several rows
                // the last one read wins.
                sql = "select isnull(channelid,'') channelid,isnull(IsIOS,0) IsIOS from a01 where A0188=" + user.UserID;
                var dr1 = m_daccess.ExecuteReader(sql);
                while (dr1.Read())
                {
                    channelid = dr1["channelid"].ToString();
                    var IsIOS = dr1["IsIOS"].ToString();
                }
                dr1.Close();
                m_daccess.Close();
                // The resume id for this phone is sent along with it; quotes are doubled and a
                // null phone is searched as an empty string.
                sql = "select id from zpresumeinfo where a0118='"+(phone ?? "").Replace("'", "''")+"'";
                var id = m_daccess.ExecuteScalar(sql);
                if (Convert.IsDBNull(id) || id == null)
                {
                    // -99 marks that no resume has this phone.
                    id = "-99";
                }
                // A push goes out only for a non-empty channel id; without one the method still
                // returns success.
                if (!Convert.IsDBNull(channelid) && channelid != null&&channelid.ToString()!="")
                {
                    string Api_Key = "YOUR_PUSH_API_KEY";
                    string Secret_Key = "YOUR_PUSH_SECRET_KEY";
                    Api_Key = "YOUR_PUSH_API_KEY";
                    Secret_Key = "YOUR_PUSH_SECRET_KEY";
                    string user_id = channelid.ToString();
                    // For phone 123 with no matching resume the payload is
                    // {"phone":"123","type":"1","id":"-99"}.
                    string message = "{\"phone\":\"" + phone + "\",\"type\":\"1\",\"id\":\"" + id.ToString() + "\"}";
                    // The channel id serves as the target device and the payload as the message of
                    // a single-device push sent by HTTP POST.
                    var t = new Push_Single_Device_Mod(Api_Key, user_id, message, 0);
                    Push_Single_Device baidu_Push_Single_Device = new Push_Single_Device(Baidu_Helper.HTTP_POST, Secret_Key, t);
                    baidu_Push_Single_Device.PushMessage();
                }
                SelsaRio.Entity.BaseEntity<string, string> baseentity = new Entity.BaseEntity<string, string> { status = true, data = "", message = "自动拨号" };
                return baseentity;
            }
            catch (Exception)
            {
                // Any exception from the queries or the push lands here and is reported as status
                // false with empty data.
                SelsaRio.Entity.BaseEntity<string, string> baseentity = new Entity.BaseEntity<string, string> { status = false, data = "", message = "自动拨号错误" };
                return baseentity;
            }
        }
        #endregion
    }

}
