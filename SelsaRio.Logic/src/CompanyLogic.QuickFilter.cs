/*
 * Builds the customer quick-filter condition as a SQL WHERE fragment from the fields of a
 * ClientQuery and the signed-in user. Some byfilter sentinel values return a finished condition at
 * once and skip every other field. Otherwise each filled-in field appends an " and ..." clause,
 * and the leading " and" is cut off before returning. Sub-conditions come from GetCustomerAssign,
 * GlobalView and TZPShareData helpers. One byfilter branch reads the database and the company-name
 * branch writes a search log row, both through LsDataAccess.TDataAccess; most free-text values are
 * quoted as SQL literals with single quotes doubled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Entity.Query;
using SelsaRio.KeyWinControl;
using Tesseract;
using System.Drawing.Imaging;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 客户管理 CompanyLogic 的摘要说明
    /// </summary>
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// 生成快速筛选SQL语句-客户
        /// </summary>
        private string GetQuickFilter(ClientQuery queryParams)
        {
            // Collects clauses, each starting with " and ", so they can be joined freely and the
            // first " and" stripped at the end; an empty result means no condition.
            string sqlstr = "";

            #region 快速筛选菜单查询条件

            // Each byfilter sentinel branch returns a complete condition, so none of the field
            // filters below are applied when one of these values is set.
            if (queryParams.byfilter != null && queryParams.byfilter == -8888)
            {
                // Keeps customers the current user created or is BDUser for, limited to
                // CustomerType 1; isnull maps a NULL type to 0 so it never matches.
                return " (KeyCustomer.CCreater='" + user.UserID.ToString() + "' or isnull(BDUser,0)=" + user.UserID.ToString() + ") and isnull(KeyCustomer.CustomerType,0)=1 ";
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8887)
            {
                return " (KeyCustomer.CCreater='" + user.UserID.ToString() + "' or isnull(BDUser,0)=" + user.UserID.ToString() + ") and isnull(KeyCustomer.CustomerType,0)=2 ";
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8886)
            {
                // Combines a CustomerType test with the visibility condition from
                // GetCustomerAssign instead of the creator/BD test used by the branches above.
                return " isnull(KeyCustomer.CustomerType,0)=1 and " + GetCustomerAssign();
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8883)
            {
                return " isnull(KeyCustomer.CustomerType,0)=7 and " + GetCustomerAssign();
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8885)
            {
                // Takes the 50 newest ZPSS1_Cus rows (by id descending) for this user in the
                // listed types and keeps the matching customers, still filtered by
                // GetCustomerAssign.
                return " (KeyCustomer.ID in (select top 50 CustomerID from ZPSS1_Cus where A0188=" + user.UserID.ToString() + " and isnull(CustomerType,0) in (1,2,3,7,5) order by id desc)) and " + GetCustomerAssign();
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8884)
            {
                // Prepending ';' lets the first entry in AttentionedList match the ";id;" pattern
                // as well as later ones; the pattern needs a ';' after the ID too.
                return " (';' + isnull(KeyCustomer.AttentionedList,'') like '%;" + user.UserID + ";%') ";
            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8881)
            {
                #region 最近职位收录
                // This branch runs its own query before returning, so it costs a database round
                // trip on every call with this sentinel.
                LsDataAccess.TDataAccess dataAccess1 = new LsDataAccess.TDataAccess();
 
                string sql1 = "";
                string sql2 = "";


                // Picks the 50 pid values that appear most often in keyprojectresume, ordered by
                // row count.
                sql1 = "select top 50 pid from keyprojectresume group by pid order by  count(1) desc";
                DataView dataView1 = dataAccess1.ExecuteWithQuery(sql1).Tables[0].DefaultView;
                foreach (DataRowView dataRowView1 in dataView1)
                {
                    // Builds a comma-separated ID list, e.g. pids 7 and 9 give "7,9,".
                    sql2 += dataRowView1["pid"].ToString() + ",";
                }
                if (sql2.Trim() != "")
                {
                    // Drops the trailing comma so "7,9," becomes "7,9" for the IN list.
                    sql2 = sql2.Substring(0, sql2.Length - 1);
                    return " KeyCustomer.ID in (select PCustomer from KeyProject where ID in (" + sql2 + ")) ";
                }
                else
                {
                    // With no pids the condition 1=2 matches no rows, so the caller gets an empty
                    // list instead of an invalid "in ()" clause.
                    return " 1=2 ";
                }
                #endregion

            }
            else if (queryParams.byfilter != null && queryParams.byfilter == -8889)
            {
                // Returns only the visibility condition, with no other field filters.
                return GetCustomerAssign();
            }
            #endregion

            if (queryParams.company_name != null && queryParams.company_name != "")
            {
                // The trimmed company name goes to FormatQuickFilterItemForAndOr, which produces
                // the CName condition.
                sqlstr += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyCustomer.CName", queryParams.company_name.ToString().Trim());
                LsDataAccess.TDataAccess logAccess = new LsDataAccess.TDataAccess();
                // Every company-name search also writes a KeyJK_4 row with the user ID, the server
                // time from getdate() and the keyword, so building the filter has this side
                // effect.
                string logSql = "insert into KeyJK_4 (A0188,Date,KeyWord) values (" + user.UserID.ToString() + ",getdate(),'" + queryParams.company_name.Replace("'", "''") + "')";
                logAccess.ExecuteNonQuery(logSql);
            }

            // Both the contact option and the value must be set; an option outside the switch
            // leaves contactColumn empty and no clause is added.
            if (queryParams.contact_option != null && queryParams.contact_option != "" && queryParams.contact_value != null && queryParams.contact_value != "")
            {
                string contactColumn = "";
                switch (queryParams.contact_option)
                {
                    case "姓名": contactColumn = "CName"; break;
                    case "职位": contactColumn = "CDuty"; break;
                    case "手机": contactColumn = "CMobile"; break;
                    case "邮箱": contactColumn = "CEmail"; break;
                    case "电话": contactColumn = "CPhone"; break;
                    case "QQ": contactColumn = "CQQ"; break;
                    case "微信": contactColumn = "weixin"; break;
                }
                if (contactColumn != "")
                {
                    // Matches customers with at least one KeyConnect row, linked by FID, whose
                    // chosen column contains the value.
                    sqlstr += " and KeyCustomer.ID in (select FID from KeyConnect where " + contactColumn + " like '%" + queryParams.contact_value.Replace("'", "''") + "%') ";
                }
            }

            if (queryParams.city_id != null && queryParams.city_id != "")
            {
                string cityWhere = "";
                // City codes are comma-separated and each is a prefix match, so a code also
                // matches the longer codes that start with it.
                foreach (string cityCode in queryParams.city_id.Split(','))
                {
                    if (cityCode.Trim() != "")
                    {
                        cityWhere += " KeyCustomer.CustomerCityBM like '" + cityCode.Replace("'", "''") + "%' or";
                    }
                }
                if (cityWhere.Trim() != "")
                {
                    // Removes the trailing "or" (2 characters), e.g. " A like 'x%' or B like 'y%'
                    // or" ends after 'y%'; the clause is then wrapped in parentheses so the ORs
                    // stay grouped.
                    cityWhere = cityWhere.Substring(0, cityWhere.Length - 2);
                    sqlstr += " and (" + cityWhere + ")";
                }
            }

            if (queryParams.industry_name != null && queryParams.industry_name != "")
            {
                string industryWhere = "";
                // Industry names are comma-separated and each must equal CScope exactly; blank
                // items are skipped.
                foreach (string industry in queryParams.industry_name.Split(','))
                {
                    if (industry.Trim() != "")
                    {
                        industryWhere += " KeyCustomer.CScope='" + industry.Replace("'", "''") + "' or";
                    }
                }
                if (industryWhere.Trim() != "")
                {
                    industryWhere = industryWhere.Substring(0, industryWhere.Length - 2);
                    sqlstr += " and (" + industryWhere + ")";
                }
            }

            if (queryParams.status != null && queryParams.status != "")
            {
                string status = queryParams.status.Replace("'", "''");
                // status_type decides the source: "所有" searches KeyCustomerCusStatusSelf for any
                // user, "自己操作" only for this user, and any other value tests the cusstatus column
                // directly.
                if (queryParams.status_type != null && queryParams.status_type == "所有")
                {
                    sqlstr += " and KeyCustomer.ID in (select CustomerID from KeyCustomerCusStatusSelf where CusStatus='" + status + "')";
                }
                else if (queryParams.status_type != null && queryParams.status_type == "自己操作")
                {
                    sqlstr += " and KeyCustomer.ID in (select CustomerID from KeyCustomerCusStatusSelf where A0188=" + user.UserID.ToString() + " and CusStatus='" + status + "')";
                }
                else
                {
                    // English keys map to the stored Chinese status text; "无状态" matches NULL or
                    // empty status, and any other value is used as typed.
                    switch (queryParams.status)
                    {
                        case "Key": sqlstr += " and cusstatus='重点客户'"; break;
                        case "Trial": sqlstr += " and cusstatus='试单客户'"; break;
                        case "Ready to sign": sqlstr += " and cusstatus='准备签约'"; break;
                        case "Telephone": sqlstr += " and cusstatus='电话沟通'"; break;
                        case "visit": sqlstr += " and cusstatus='准备拜访'"; break;
                        case "No intention": sqlstr += " and cusstatus='无意向'"; break;
                        case "Block": sqlstr += " and cusstatus='黑名单'"; break;
                        case "无状态": sqlstr += " and (isnull(cusstatus,'')='')"; break;
                        default: sqlstr += " and cusstatus='" + status + "'"; break;
                    }
                }
            }

            // Both dates must be set; BETWEEN includes both ends, and the strings are passed
            // unchanged for the database to convert.
            if (queryParams.createDate__gt != null && queryParams.createDate__gt != "" && queryParams.createDate__lt != null && queryParams.createDate__lt != "")
            {
                sqlstr += " and KeyCustomer.CTime between '" + queryParams.createDate__gt.Replace("'", "''") + "' and '" + queryParams.createDate__lt.Replace("'", "''") + "' ";
            }

            if (queryParams.newfilter != null && queryParams.newfilter != "")
            {
                if (queryParams.newfilter == "notnewproject")
                {
                    // The cutoff is one month back with the time fixed to 00:00:01; customers of
                    // type 1 with any KeyProject created on or after it are excluded.
                    sqlstr += " and KeyCustomer.CustomerType=1 and KeyCustomer.ID not in (select PCustomer from KeyProject where PCreateTime>='" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:01") + "') ";
                }
                else if (queryParams.newfilter == "notnewproject3")
                {
                    sqlstr += " and KeyCustomer.CustomerType=1 and KeyCustomer.ID not in (select PCustomer from KeyProject where PCreateTime>='" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "') ";
                }
            }

            // absorbed 1 means any type, 2 adds CustomerType 1 and 3 adds CustomerType 2; any
            // other nonzero value adds nothing.
            if (queryParams.absorbed != 0)
            {
                string typeWhere = "";
                if (queryParams.absorbed == 2)
                {
                    typeWhere = "isnull(KeyCustomer.CustomerType,0)=1 and ";
                }
                else if (queryParams.absorbed == 3)
                {
                    typeWhere = "isnull(KeyCustomer.CustomerType,0)=2 and ";
                }
                if (queryParams.absorbed == 1 || queryParams.absorbed == 2 || queryParams.absorbed == 3)
                {
                    // Gets the user's industry condition against CScopeBM from GlobalView; an
                    // empty result turns into 1=2, so a user with no industries sees no rows.
                    string industryList = GlobalView.GetUserIndustryBMList(user.UserID, "KeyCustomer.CScopeBM");
                    if (industryList.Trim() != "")
                    {
                        sqlstr += " and " + typeWhere + "(" + industryList + ") ";
                    }
                    else
                    {
                        sqlstr += " and (1=2) ";
                    }
                }
            }

            if (queryParams.type__eq != null && queryParams.type__eq != "")
            {
                // Maps type__eq names to CustomerType values 1 to 7, or to the MapFlag or Share
                // flags; an unknown name adds no clause.
                switch (queryParams.type__eq)
                {
                    case "client": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=1 "; break;
                    case "bding": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=2 "; break;
                    case "normal": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=3 "; break;
                    case "generated": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=4 "; break;
                    case "history": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=5 "; break;
                    case "self": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=6 "; break;
                    case "有组织架构图公司": sqlstr += " and isnull(KeyCustomer.MapFlag,0)=1 "; break;
                    case "共享的公司": sqlstr += " and isnull(KeyCustomer.Share,0)=1 "; break;
                    case "training": sqlstr += " and isnull(KeyCustomer.CustomerType,0)=7 "; break;
                }
            }

            // Any nonzero user_id limits results to the current user's own or BD customers; the
            // value itself is not used. Zero falls back to GetCustomerAssign.
            if (queryParams.user_id != 0)
            {
                sqlstr += " and (KeyCustomer.CCreater=" + user.UserID.ToString() + " or isnull(BDUser,0)=" + user.UserID.ToString() + ")";
            }
            else
            {
                sqlstr += " and " + GetCustomerAssign();
            }

            if (queryParams.addedBy__eq != 0)
            {
                // addedBy__eq is an integer, so it is written into the SQL without quoting.
                sqlstr += " and (KeyCustomer.CCreater=" + queryParams.addedBy__eq.ToString() + ")";
            }

            if (queryParams.team_id != null && queryParams.team_id != "")
            {
                sqlstr += " and KeyCustomer.CCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.Replace("'", "''") + "%')";
            }

            // bd__eq takes precedence: Maintenance_eq is only used when bd__eq is 0.
            if (queryParams.bd__eq != 0)
            {
                sqlstr += " and (isnull(KeyCustomer.BDUser,0)=" + queryParams.bd__eq.ToString() + ")";
            }
            else if (queryParams.Maintenance_eq != 0)
            {
                // Prepending ',' lets the first ID in MaintenancePerson match ",id,"; e.g. 5
                // becomes like '%,5,%', which also needs a comma after the ID.
                sqlstr += " and (',' + isnull(KeyCustomer.MaintenancePerson,'') like '%," + queryParams.Maintenance_eq.ToString() + ",%')";
            }

            if (queryParams.tags != null && queryParams.tags != "")
            {
                string tags = queryParams.tags.Trim();
                // Unless the text contains "++", each '+' is turned into a space, e.g. "a+b"
                // becomes "a b", before FormatQuickFilterItemForAndOr builds the Tags condition.
                if (tags.IndexOf("++") < 0)
                {
                    tags = tags.Replace("+", " ");
                }
                sqlstr += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyCustomer.Tags", tags);
            }

            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // Left-pads a folder code with zeros to the next length in 4, 8, 12, 16, 20; e.g.
                // "12" becomes "0012" and "123456" becomes "00123456". A code already of one of
                // these lengths, or longer than 20, is returned unchanged.
                Func<string, string> padFolderCode = code =>
                {
                    foreach (int size in new int[] { 4, 8, 12, 16, 20 })
                    {
                        if (code.Length == size)
                        {
                            return code;
                        }
                        if (code.Length < size)
                        {
                            string padded = "00000000" + code;
                            return padded.Substring(padded.Length - size, size);
                        }
                    }
                    return code;
                };

                // The folder flag picks the storage: "1" matches FolderID on KeyCustomer itself,
                // otherwise folders come from the KeyCustomer_SC link table.
                if (GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
                {
                    string folderWhere = "";
                    // A folder_id of "0" leaves folderWhere empty, so the condition becomes 1=1
                    // and matches every customer.
                    if (queryParams.folder_id.Trim() != "0")
                    {
                        foreach (string folder in queryParams.folder_id.Split(','))
                        {
                            if (folder.Trim() != "")
                            {
                                string folderCode = padFolderCode(folder).Replace("'", "''");
                                // The first code opens the parenthesis and later ones join with
                                // "or"; the closing parenthesis is added after the loop.
                                if (folderWhere.Trim() == "")
                                {
                                    folderWhere += " (KeyCustomer.FolderID like '" + folderCode + "%'";
                                }
                                else
                                {
                                    folderWhere += " or KeyCustomer.FolderID like '" + folderCode + "%'";
                                }
                            }
                        }
                    }
                    if (folderWhere == "")
                    {
                        folderWhere = " (1=1) ";
                    }
                    else
                    {
                        folderWhere += ")";
                    }
                    sqlstr += " and ( " + folderWhere + " ) ";
                }
                else
                {
                    string folderWhere = " KeyCustomer.ID in (select CustomerID from KeyCustomer_SC where (";
                    foreach (string folder in queryParams.folder_id.Split(','))
                    {
                        if (folder.Trim() != "")
                        {
                            folderWhere += " FolderID like '" + padFolderCode(folder).Replace("'", "''") + "%' or";
                        }
                    }
                    // Cuts the last "or" and closes the inner parenthesis and the subquery.
                    folderWhere = folderWhere.Substring(0, folderWhere.Length - 2) + ")) ";
                    if (folderWhere == "")
                    {
                        folderWhere = " (1=1) ";
                    }
                    sqlstr += " and ( " + folderWhere + " ) ";
                }
            }

            if (queryParams.another != null && queryParams.another != "" && queryParams.ext1__icontains != null && queryParams.ext1__icontains != "")
            {
                if (queryParams.another == "ID")
                {
                    // For an ID search the text is used only when IsNum accepts it; otherwise no
                    // clause is added.
                    if (TWebShareData.IsNum(queryParams.ext1__icontains))
                    {
                        sqlstr += " and KeyCustomer.ID=" + queryParams.ext1__icontains;
                    }
                }
                else
                {
                    string otherColumn = "";
                    // Maps the Chinese field label to a KeyCustomer column; an unknown label adds
                    // no clause.
                    switch (queryParams.another)
                    {
                        case "电话": otherColumn = "CPhone"; break;
                        case "网址": otherColumn = "CNet"; break;
                        case "薪资架构": otherColumn = "salaryStructure"; break;
                        case "公司产品": otherColumn = "product"; break;
                        case "公司规模": otherColumn = "cscale"; break;
                        case "公司年产值": otherColumn = "production"; break;
                        case "公司同行竞争对手": otherColumn = "opponent"; break;
                        case "上班时间": otherColumn = "workday"; break;
                        case "福利(保险、公积金)": otherColumn = "welfare1"; break;
                        case "福利(餐住车补)": otherColumn = "welfare2"; break;
                        case "融资情况": otherColumn = "cfax"; break;
                        case "成立时间": otherColumn = "establishedtime"; break;
                        case "客户简介": otherColumn = "cremark"; break;
                        case "隐名简介": otherColumn = "cremark1"; break;
                        case "邮箱": otherColumn = "cmail"; break;
                        case "地址": otherColumn = "cdress"; break;
                        case "发票抬头": otherColumn = "paytitle"; break;
                        case "公司全称": otherColumn = "callname"; break;
                        case "来源": otherColumn = "CF1"; break;
                    }
                    if (otherColumn != "")
                    {
                        sqlstr += " and KeyCustomer." + otherColumn + " like '%" + queryParams.ext1__icontains.Replace("'", "''") + "%'";
                    }
                }
            }

            // Only null is checked, so an empty product gives like '%%', which matches every
            // non-NULL product.
            if (queryParams.product != null)
            {
                sqlstr += " and KeyCustomer.product like '%" + queryParams.product.Replace("'", "''") + "%'";
            }

            if (queryParams.keyword != null && queryParams.keyword != "")
            {
                // With the flag set to "1", a keyword can also match customer news
                // (keycustomer_r_n) or contact records (keycustomer_ls), ORed with the FullText
                // condition.
                if (GlobalView.GetClientFTAreaFlagParam() == "1")
                {
                    string newsWhere = "";
                    string recordWhere = "";
                    string excludeWhere = "";
                    foreach (string word in queryParams.keyword.Trim().Split(' '))
                    {
                        if (word.Trim() == "")
                        {
                            continue;
                        }
                        // Words not starting with '-' are search terms; a '-' prefix marks an
                        // excluded word, and a lone "-" is skipped.
                        if (word.Substring(0, 1) != "-")
                        {
                            string safeWord = word.Trim().Replace("'", "''");
                            newsWhere += " keycustomer_r_n.NewContent like '%" + safeWord + "%' or";
                            recordWhere += " keycustomer_ls.Remark like '%" + safeWord + "%' or";
                        }
                        else if (word.Trim() != "-")
                        {
                            string excluded = word.Substring(1, word.Length - 1).Replace("'", "''");
                            // Excluded words must differ from CustomerCity and be absent from
                            // FullText; this part is ANDed after the OR group.
                            excludeWhere = "KeyCustomer.CustomerCity<>'" + excluded + "' and KeyCustomer.FullText not like '%" + excluded + "%'";
                        }
                    }
                    // The FullText condition gets the whole trimmed keyword, so this helper also
                    // receives the '-' words.
                    sqlstr += " and ((" + TZPShareData.FormatQuickFilterItemForAndOrForCustomer("KeyCustomer.FullText", queryParams.keyword.Trim()) + ")";
                    if (newsWhere.Trim() != "")
                    {
                        newsWhere = newsWhere.Substring(0, newsWhere.Length - 2);
                        sqlstr += " or (KeyCustomer.id in (select CustomerID from keycustomer_r_n where " + newsWhere + "))";
                    }
                    if (recordWhere.Trim() != "")
                    {
                        recordWhere = recordWhere.Substring(0, recordWhere.Length - 2);
                        sqlstr += " or (KeyCustomer.id in (select CustomerID from keycustomer_ls where " + recordWhere + "))";
                    }
                    // Closes the group opened with "((" so the news and record alternatives stay
                    // inside one OR.
                    sqlstr += ")";
                    if (excludeWhere.Trim() != "")
                    {
                        sqlstr += " and " + excludeWhere;
                    }
                }
                else
                {
                    sqlstr += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyCustomer.FullText", queryParams.keyword.Trim());
                }
            }

            // Only null is checked; an empty value gives like '%%', which matches any non-NULL
            // CDress.
            if (queryParams.ext2__icontains != null)
            {
                sqlstr += " and KeyCustomer.CDress like '%" + queryParams.ext2__icontains.Replace("'", "''") + "%'";
            }

            if (queryParams.verifystatus != null && queryParams.verifystatus != "")
            {
                // Each verifystatus label maps to days back; e.g. -30 gives midnight 30 days
                // before today. An unknown label keeps 0, so the cutoff is today at midnight.
                int days = 0;
                switch (queryParams.verifystatus)
                {
                    case "超过一个月未写联系记录的客户": days = -30; break;
                    case "超过二个月未写联系记录的客户": days = -60; break;
                    case "超过三个月未写联系记录的客户": days = -90; break;
                    case "超过四个月未写联系记录的客户": days = -120; break;
                    case "超过六个月未写联系记录的客户": days = -180; break;
                    case "超过一年未写联系记录的客户": days = -365; break;
                }
                string lastContactDate = DateTime.Now.Date.AddDays(days).ToString("yyyy-MM-dd 00:00:00");
                // Customers with no LSRLSDate are excluded; only those whose last date is on or
                // before the cutoff remain.
                sqlstr += " and KeyCustomer.LSRLSDate is not null and KeyCustomer.LSRLSDate<='" + lastContactDate + "'";
            }

            if (queryParams.ext3__icontains != null)
            {
                sqlstr += " and KeyCustomer.CNet like '%" + queryParams.ext3__icontains.Replace("'", "''") + "%'";
            }

            if (sqlstr.Trim() != "")
            {
                // Every clause starts with " and ", so dropping the first 4 characters removes "
                // and"; e.g. " and A and B" becomes " A and B".
                sqlstr = sqlstr.Substring(4, sqlstr.Length - 4);
            }
            return sqlstr;
        }
    }
}
