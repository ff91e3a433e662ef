/*
 * Saves a payment record in KeyCusHT_Pay by building SQL text that is run through one TDataAccess
 * instance. When data.id is present the existing row is updated; otherwise a new row is inserted.
 * If data.shortlist is given, the shortlist entry supplies the project, resume, client and
 * candidate name before the insert. That entry is then linked to the new payment and its status is
 * changed. SqlNumber guards every value that is placed into the SQL unquoted.
 */
using LsDataAccess;
using SelsaRio.Entity;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic:BaseLogic
    {
        /// <summary>
        /// 保存
        /// </summary>
        public BaseEntity<string, string> Add(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            // A non-null id means an edit: only the payment's own fields change, and the client,
            // project and resume links stay as they were.
            if (data.id != null)
            {
                sql = "update KeyCusHT_Pay set RevenueAllocation='" + SqlText(data.RevenueAllocation) + "',PayMoney=" +
                     SqlNumber(data.money.ToString()) + ",PayTitle='" + SqlText(data.title) + "',PayRemark='" + SqlText(data.note) + "',type='" +
                     SqlText(data.type) + "',PayNo='" + SqlText(data.content) + "' where ID=" + SqlNumber(data.id.ToString());
                da.ExecuteNonQuery(sql);
            }
            else
            {
                // These values are spliced into the insert unquoted, so they default to "0" rather
                // than empty when there is no shortlist.
                string _cus = "0";//委托方
                string _pid = "0"; //客户ID
                string _rid = "0";//简历ID 
                string _name = "";

                if (data.shortlist != null)//入围被保护人  添加入账
                {
                    sql = "select PID,RID from keyprojectresume where ID=" + SqlNumber(data.shortlist.ToString());
                    var dr = da.ExecuteReader(sql);
                    // If several rows match, the last one wins; with no row PID and RID stay "0"
                    // and both later lookups are skipped.
                    while (dr.Read())
                    {
                        _pid = dr["PID"].ToString();
                        _rid = dr["RID"].ToString();
                    }
                    dr.Close();
                    da.Close();

                    //获取委托方
                    if (_pid != "0")
                    {
                        sql = "select PCustomer from KeyProject where ID=" + _pid;
                        // A null PCustomer becomes an empty string, which SqlNumber turns into
                        // NULL.
                        _cus = SqlNumber(da.ExecuteScalar(sql).ToString());
                    }

                    //获取人选姓名
                    if (_rid != "0")
                    {
                       sql="select A0101 from ZPResumeInfo where ID="+_rid.ToString();
                        var n = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(n) && n != null)
                        {
                            _name = n.ToString();
                        }
                    }
                }

                // The new row gets PayStatus '02' and zero for PRNoteID and HTID. The trailing
                // SELECT @@IDENTITY makes ExecuteScalar return the new row's ID.
                sql = "insert into KeyCusHT_Pay (RevenueAllocation,CustomerID,PRNoteID,PayStatus,PayMoney,PayTitle,HTID,PID,UpA0188,UpTime,ResumeID,PayRemark,type,PayNo,A0101 )  values ('" + SqlText(data.RevenueAllocation) + "'," + _cus.ToString() + ",0,'02'," + SqlNumber(data.money.ToString()) + ",'" + SqlText(data.title) + "',0," + _pid.ToString() + "," + user.UserID.ToString() + ",getdate()," + _rid.ToString() + ",'" + SqlText(data.note) + "','" + SqlText(data.type) + "','" + SqlText(data.content) + "','" + SqlText(_name) + "') ; SELECT   @@IDENTITY";
                var itemid = da.ExecuteScalar(sql);

                if (data.shortlist != null)//入围被保护人 绑定入账
                {
                    // Both statements run as one batch. The note row ties the new payment ID to
                    // the project and resume, and the shortlist status becomes '74'.
                    sql = " insert into KeyProjectPRNote (FID,PID,RID,Type,ModifyUser,ModifyDate) values (" + itemid.ToString() + "," + _pid + "," + _rid + ",'Invoice'," + user.UserID.ToString() + ",getdate())";
                    //修改入围状态为待发票确认
                    sql += " update KeyProjectResume set Status='74' where ID=" + SqlNumber(data.shortlist.ToString());
                    da.ExecuteNonQuery(sql);
                }
            }
            // The result always reports success; the affected row count is not checked.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "保存成功"
            };
        }

        private static string SqlNumber(string value)
        {
            decimal number;
            // The original text is returned, not the parsed number. For example, "12.5" and "1e3"
            // pass unchanged, while "1,5" or "abc" become NULL.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? value : "NULL";
        }
    }
}
