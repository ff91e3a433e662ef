using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Core;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    public partial class FilterLogic:BaseLogic
    {
        /// <summary>
        /// The ten ref strings are both inputs and outputs. They hold the current counts as integer
        /// text, and if a reload runs they come back holding the database values, mapped as
        /// F1→strPJ8883, F2→strPJ8884, F3→strPJ8885, F4→strPJ8886, F47→strPJ88867, F5→strPJ8887,
        /// F6→strPJ8888, F7→strPJ8889, F71→strPJ88891 and F72→strPJ88892. The returned list holds
        /// the fixed pipeline entries first, in saved or default order, then the user's custom
        /// filters.
        /// </summary>
        public object GetPipelineQueryFilterProject(ref string strPJ8883, ref string strPJ8884, ref string strPJ8885, ref string strPJ8886, ref string strPJ8887, ref string strPJ8888, ref string strPJ8889, ref string strPJ88891, ref string strPJ88892, ref string strPJ88867)
        {
            // Entries are appended in display order, and the consumer of this list sees them in
            // exactly this sequence.
            List<joborder_filter> alldata = new List<joborder_filter>();
            LsDataAccess.TDataAccess data = new LsDataAccess.TDataAccess();
            string sql = "";

            // The saved order is a comma-separated list of fixed-entry ids, stored per user under
            // type 'pipelineproject'.
            sql = "select idlist from KeyQueryFilterOrder where type='pipelineproject' and A0188=" + user.UserID.ToString();
            object orders = data.ExecuteScalar(sql);
            // A non-null, non-DBNull, non-empty idlist means the user has a saved order, so only
            // the ids it names are emitted. Otherwise the else branch emits every fixed entry in a
            // default order.
            if(!Convert.IsDBNull(orders) && orders!=null && orders.ToString()!="")
            {
                //更新
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    //更新Pipeline
                    int flagx = 0;
                    // Counts are reloaded only when strPJ8888 or strPJ8889 is "0". isnull(...,0)
                    // turns NULL columns into 0, so each ref string receives "0" rather than an
                    // empty string, and int.Parse below can read it.
                    sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8 from KeyPipelineProjectCount where A0188=" + user.UserID.ToString();
                    System.Data.SqlClient.SqlDataReader read = data.ExecuteReader(sql);
                    // flagx records whether any count row exists for this user. If several rows
                    // match, the last one read wins.
                    while (read.Read())
                    {
                        flagx = 1;
                        strPJ8883 = read["F1"].ToString();
                        strPJ8884 = read["F2"].ToString();
                        strPJ8885 = read["F3"].ToString();
                        strPJ8886 = read["F4"].ToString();
                        strPJ88867 = read["F47"].ToString();
                        strPJ8887 = read["F5"].ToString();
                        strPJ8888 = read["F6"].ToString();
                        strPJ8889 = read["F7"].ToString();
                        strPJ88891 = read["F71"].ToString();
                        strPJ88892 = read["F72"].ToString();
                    }
                    read.Close();
                    data.Close();

                    // With no count row, one is inserted holding only the user id, so the next
                    // reload finds a row. The ref strings keep the values the caller passed in.
                    if (flagx == 0)
                    {
                        sql = "insert into KeyPipelineProjectCount (A0188) values (" + user.UserID.ToString() + ")";
                        data.ExecuteNonQuery(sql);
                    }
                    //end
                }
                // The fixed entries are built after the reload, so their counts reflect the values
                // just read.
                string[] val = orders.ToString().Split(',');
                foreach (string str in val)
                {
                    // The first blank entry ends the whole loop, not just that entry. For example,
                    // "-888388,,-888788" yields only the -888388 entry, while a trailing comma as
                    // in "-888388,-888788," is harmless.
                    if (str.Trim() == "")
                    {
                        break;
                    }
                    // Each known id maps to one entry with a fixed cStatus and jobStatus__eq
                    // "Live". Ids not matched by any branch add nothing, and a repeated id adds a
                    // repeated entry. int.Parse throws on a count that is not integer text, and
                    // nothing in this method catches that exception.
                    if (str.Trim() == "-888388")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8883), favorite = true, id = -888388, name = "未推荐" };
                        job.QueryItem.Add("cStatus", "Shortlist");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888788")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8887), favorite = true, id = -888788, name = "推荐" };
                        job.QueryItem.Add("cStatus", "CVSent");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888688")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8886), favorite = true, id = -888688, name = "面试" };
                        job.QueryItem.Add("cStatus", "ClientInterview");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-8886788")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ88867), favorite = true, id = -8886788, name = "终试" };
                        job.QueryItem.Add("cStatus", "FinalInterview");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888588")
                    {
                        // For this entry QueryItem gets jobStatus__eq before cStatus, the reverse
                        // of the other fixed entries.
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8885), favorite = true, id = -888588, name = "Offer" };
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.QueryItem.Add("cStatus", "OfferSign");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888988")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8889), favorite = true, id = -888988, name = "入职" };
                        job.QueryItem.Add("cStatus", "Onboard");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-8889188")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ88891), favorite = true, id = -8889188, name = "过保证期" };
                        job.QueryItem.Add("cStatus", "Onboard1");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-8889288")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ88892), favorite = true, id = -8889288, name = "没过保证期" };
                        job.QueryItem.Add("cStatus", "Onboard2");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888488")
                    {
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8884), favorite = true, id = -888488, name = "淘汰" };
                        job.QueryItem.Add("cStatus", "Reject");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        job.type = "pipeline";
                        alldata.Add(job);
                        continue;
                    }
                    if (str.Trim() == "-888888")
                    {
                        // Of all the fixed pipeline entries, only this "allStatus" entry carries
                        // the user id and sets type in its initializer.
                        joborder_filter job = new joborder_filter { count = int.Parse(strPJ8888), favorite = true, user = user.UserID, id = -888888, name = "所有人选[进展中]", type = "pipeline" };
                        job.QueryItem.Add("cStatus", "allStatus");
                        job.QueryItem.Add("jobStatus__eq", "Live");
                        alldata.Add(job);
                        continue;
                    }
                }
            }
            else
            {
                // This entry is added before the reload below, so its count is set again after
                // it.
                joborder_filter job = new joborder_filter { count = int.Parse(strPJ8883), favorite = true, id = -888388, name = "未推荐" };
                job.QueryItem.Add("cStatus", "Shortlist");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                //更新Pipeline
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    // This reload is the same as in the saved-order branch: the same trigger
                    // values, the same column-to-argument mapping, and a row inserted if none
                    // exists.
                    int flagx = 0;
                    sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8 from KeyPipelineProjectCount where A0188=" + user.UserID.ToString();
                    System.Data.SqlClient.SqlDataReader read = data.ExecuteReader(sql);
                    while (read.Read())
                    {
                        flagx = 1;
                        strPJ8883 = read["F1"].ToString();
                        strPJ8884 = read["F2"].ToString();
                        strPJ8885 = read["F3"].ToString();
                        strPJ8886 = read["F4"].ToString();
                        strPJ88867 = read["F47"].ToString();
                        strPJ8887 = read["F5"].ToString();
                        strPJ8888 = read["F6"].ToString();
                        strPJ8889 = read["F7"].ToString();
                        strPJ88891 = read["F71"].ToString();
                        strPJ88892 = read["F72"].ToString();
                    }
                    read.Close();
                    data.Close();

                    if (flagx == 0)
                    {
                        sql = "insert into KeyPipelineProjectCount (A0188) values (" + user.UserID.ToString() + ")";
                        data.ExecuteNonQuery(sql);
                    }
                    //end                
                }
                job.count = int.Parse(strPJ8883);

                // From here the default order is fixed: CVSent, ClientInterview, FinalInterview,
                // OfferSign, Onboard, Onboard1, Onboard2, Reject, then allStatus. Every count uses
                // the values after the reload.
                job = new joborder_filter { count = int.Parse(strPJ8887), favorite = true, id = -888788, name = "推荐" };
                job.QueryItem.Add("cStatus", "CVSent");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ8886), favorite = true, id = -888688, name = "面试" };
                job.QueryItem.Add("cStatus", "ClientInterview");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ88867), favorite = true, id = -8886788, name = "终试" };
                job.QueryItem.Add("cStatus", "FinalInterview");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ8885), favorite = true, id = -888588, name = "Offer" };
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.QueryItem.Add("cStatus", "OfferSign");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ8889), favorite = true, id = -888988, name = "入职" };
                job.QueryItem.Add("cStatus", "Onboard");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ88891), favorite = true, id = -8889188, name = "过保证期" };
                job.QueryItem.Add("cStatus", "Onboard1");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ88892), favorite = true, id = -8889288, name = "没过保证期" };
                job.QueryItem.Add("cStatus", "Onboard2");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ8884), favorite = true, id = -888488, name = "淘汰" };
                job.QueryItem.Add("cStatus", "Reject");
                job.QueryItem.Add("jobStatus__eq", "Live");
                job.type = "pipeline";
                alldata.Add(job);

                job = new joborder_filter { count = int.Parse(strPJ8888), favorite = true, user = user.UserID, id = -888888, name = "所有人选[进展中]", type = "pipeline" };
                job.QueryItem.Add("cStatus", "allStatus");
                job.QueryItem.Add("jobStatus__eq", "Live");
                alldata.Add(job);
            }
            // This reads the user's top-level custom pipeline filters (QType 33, ParentBM 'ROOT'),
            // ordered by colorder. Only columns F1 to F12 and their flags are used below.
            sql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=33 and QCreUser=" + user.UserID.ToString()+" and ParentBM='ROOT' order by colorder";
            DataView dv = data.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // Each row has its own try, so a row that fails to parse (for example a
                // non-integer ID) is dropped and the rest are kept.
                try
                {
                    // isnull(CVCount,0) makes a missing count appear as 0. Custom entries are
                    // marked favorite = false, which sets them apart from the fixed entries.
                    joborder_filter job = new joborder_filter { count = int.Parse(drv["CVCount"].ToString()), favorite = false, id = int.Parse(drv["ID"].ToString()), name = drv["QName"].ToString() ,type="pipeline"};
                    // A column becomes a query item only when its flag column is "1" and its value
                    // is non-null and not just whitespace. For example, F3C="1" with F3="abc" adds
                    // client__name__icontains=abc, while F3C="1" with F3=" " adds nothing.
                    if (drv["F1C"].ToString() == "1" && !Convert.IsDBNull(drv["F1"]) && drv["F1"] != null && drv["F1"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("jobStatus__eq", drv["F1"].ToString());
                    }
                    if (drv["F2C"].ToString() == "1" && !Convert.IsDBNull(drv["F2"]) && drv["F2"] != null && drv["F2"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("cStatus", drv["F2"].ToString());
                    }
                    if (drv["F3C"].ToString() == "1" && !Convert.IsDBNull(drv["F3"]) && drv["F3"] != null && drv["F3"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("client__name__icontains", drv["F3"].ToString());
                    }
                    if (drv["F4C"].ToString() == "1" && !Convert.IsDBNull(drv["F4"]) && drv["F4"] != null && drv["F4"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("tags", drv["F4"].ToString());
                    }
                    if (drv["F5C"].ToString() == "1" && !Convert.IsDBNull(drv["F5"]) && drv["F5"] != null && drv["F5"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("client__industry__id__eq", drv["F5"].ToString());
                    }
                    if (drv["F6C"].ToString() == "1" && !Convert.IsDBNull(drv["F6"]) && drv["F6"] != null && drv["F6"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("client__industry_text", drv["F6"].ToString());
                    }
                    if (drv["F7C"].ToString() == "1" && !Convert.IsDBNull(drv["F7"]) && drv["F7"] != null && drv["F7"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("function_id", drv["F7"].ToString());
                    }
                    if (drv["F8C"].ToString() == "1" && !Convert.IsDBNull(drv["F8"]) && drv["F8"] != null && drv["F8"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("function_name", drv["F8"].ToString());
                    }
                    if (drv["F9C"].ToString() == "1" && !Convert.IsDBNull(drv["F9"]) && drv["F9"] != null && drv["F9"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("jobTitle__icontains", drv["F9"].ToString());
                    }
                    if (drv["F10C"].ToString() == "1" && !Convert.IsDBNull(drv["F10"]) && drv["F10"] != null && drv["F10"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("PResponse", drv["F10"].ToString());
                    }
                    if (drv["F11C"].ToString() == "1" && !Convert.IsDBNull(drv["F11"]) && drv["F11"] != null && drv["F11"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("team_id", drv["F11"].ToString());
                    }
                    if (drv["F12C"].ToString() == "1" && !Convert.IsDBNull(drv["F12"]) && drv["F12"] != null && drv["F12"].ToString().Trim() != "")
                    {
                        job.QueryItem.Add("team_text", drv["F12"].ToString());
                    }
                    // The row id is added as an int under QuickFilterMasterID, so the entry can be
                    // tied back to its QuickFilterMaster row.
                    job.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));
                    
                    alldata.Add(job);
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
            // The List is returned typed as object, so callers must cast it to
            // List<joborder_filter> to read it as a list.
            return alldata;          
        }

        /// <summary>
        /// Builds the document filter list: four fixed entries keyed by type__eq (list, knowledge,
        /// document, phone), then the user's custom document filters (QType 4). Counts come from
        /// the GlobalView list counters, which this method can reload from KeyListCount.
        /// </summary>
        public object GetDocumentQueryFilter()
        {
            List<joborder_filter> alldata = new List<joborder_filter>();
            LsDataAccess.TDataAccess data = new LsDataAccess.TDataAccess();
            string sql = "";
            // This entry's count is read from GlobalListCountF2 before the reload below, so it
            // shows the value held at call time. The three entries that follow read their counts
            // after the reload.
            joborder_filter job = new joborder_filter { count = GlobalView.GlobalListCountF2, favorite = true, id = -8887, name = "list库", type = "document" };
            job.QueryItem.Add("type__eq", "list");
            alldata.Add(job);
            // The reload is triggered by GlobalView.GlobalProjectCountF1 being 0, not by any of
            // the list counters it sets.
            if (GlobalView.GlobalProjectCountF1 == 0)
            {
                int flagx = 0;
                sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5 from KeyListCount where A0188=" + user.UserID.ToString();
                System.Data.SqlClient.SqlDataReader read = data.ExecuteReader(sql);
                while (read.Read())
                {
                    flagx = 1;
                    // Columns F1 to F5 go into GlobalListCountF1 to F5. There is no try here, so a
                    // non-integer value throws out of the method.
                    GlobalView.GlobalListCountF1 = int.Parse(read["F1"].ToString()); ;
                    GlobalView.GlobalListCountF2 = int.Parse(read["F2"].ToString());
                    GlobalView.GlobalListCountF3 = int.Parse(read["F3"].ToString());
                    GlobalView.GlobalListCountF4 = int.Parse(read["F4"].ToString());
                    GlobalView.GlobalListCountF5 = int.Parse(read["F5"].ToString());
                }
                read.Close();
                data.Close();

                // A missing count row is inserted holding only the user id, and the globals keep
                // their previous values.
                if (flagx == 0)
                {
                    sql = "insert into KeyListCount (A0188) values (" + user.UserID.ToString() + ")";
                    data.ExecuteNonQuery(sql);
                }
            }

            // From this entry onward, counts reflect the reload, if one ran.
            job = new joborder_filter { count = GlobalView.GlobalListCountF3, favorite = true, id = -8886, name = "知识库", type = "document" };
            job.QueryItem.Add("type__eq", "knowledge");
            alldata.Add(job);

            job = new joborder_filter { count = GlobalView.GlobalListCountF4, favorite = true, id = -8885, name = "管理文档", type = "document" }; ;
            job.QueryItem.Add("type__eq", "document");
            alldata.Add(job);


            job = new joborder_filter { count = GlobalView.GlobalListCountF5, favorite = true, id = -8889, name = "相册", type = "document" }; ;
            job.QueryItem.Add("type__eq", "phone");
            alldata.Add(job);

            // There is no ORDER BY here, so custom document filters come in whatever order the
            // database returns.
            sql = @"select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=4 and QCreUser=" + user.UserID.ToString()+" and ParentBM='ROOT'";
            DataView dv = data.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    job = new joborder_filter { count = int.Parse(drv["CVCount"].ToString()), favorite = false, id = int.Parse(drv["ID"].ToString()), name = drv["QName"].ToString() ,type="document"};
                    // Unlike the pipeline filters, these flags are not paired with a null or empty
                    // check. A flagged NULL column is added as an empty string, because DBNull
                    // converts to "" with ToString.
                    if (drv["F1C"].ToString() == "1")
                    {
                        job.QueryItem.Add("content", drv["F1"].ToString());
                    }
                    if (drv["F2C"].ToString() == "1")
                    {
                        job.QueryItem.Add("originname", drv["F2"].ToString());
                    }
                    if (drv["F3C"].ToString() == "1" )
                    {
                        job.QueryItem.Add("folder_id", drv["F3"].ToString());
                    }
                    if (drv["F4C"].ToString() == "1")
                    {
                        job.QueryItem.Add("user_id", drv["F4"].ToString());
                    }
                    if (drv["F5C"].ToString() == "1")
                    {
                        job.QueryItem.Add("dateAdded__gt", drv["F5"].ToString());
                    }
                    if (drv["F6C"].ToString() == "1")
                    {
                        job.QueryItem.Add("dateAdded__lt", drv["F6"].ToString());
                    }
                    if (drv["F19C"].ToString() == "1")
                    {
                        // F19 holds extra criteria as '&'-separated key=value pairs. Each pair
                        // with a non-blank key and a non-blank value becomes its own query item.
                        string val = drv["F19"].ToString();
                        string[] vals=val.Split('&');
                        foreach (string va in vals)
                        {
                            try
                            {
                                if (va.Trim() != "")
                                {
                                    // lenx > 0 requires at least one character before '='. A pair
                                    // like "=x" or one with no '=' at all is skipped.
                                    int lenx = va.IndexOf("=");
                                    if (lenx > 0)
                                    {
                                        // The value is everything after the first '=', and the key
                                        // is everything before it. For example, "a=b=c" gives key
                                        // "a" and value "b=c".
                                        string val1 = va.Substring(lenx + 1, va.Length - 1 - lenx);
                                        string val2 = va.Substring(0, lenx);
                                        if (val1.Trim() != "" && val2.Trim() != "")
                                        {
                                            // A single '+' is read as a space, so "John+Smith"
                                            // becomes "John Smith". If "++" appears anywhere, the
                                            // whole value is kept as is, so "c++" stays "c++".
                                            if (val1.Trim().IndexOf("++") < 0)
                                            {
                                                val1 = val1.Replace("+", " ");
                                            }
                                            // Any exception from adding a pair is swallowed, so
                                            // one bad pair never drops the others or the whole
                                            // filter.
                                            job.QueryItem.Add(val2, val1);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    // The row id is appended last, after any F19 pairs, in the same way as for the
                    // pipeline filters.
                    job.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));

                    alldata.Add(job);
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
            return alldata;
        }

        public object getTodoQueryFilter()
        {
            List<todo_filter> alldata = new List<todo_filter>();
            LsDataAccess.TDataAccess data = new LsDataAccess.TDataAccess();
            string sql = "";

            todo_filter job = new todo_filter { count = GlobalView.GlobalTSCountF1, favorite = true, user = user.UserID, id = -8888, name = "我的提醒", type = "todo" };
            alldata.Add(job);
            // As in the document list, the reload is triggered by GlobalView.GlobalProjectCountF1
            // being 0.
            if (GlobalView.GlobalProjectCountF1 == 0)
            {
                int flagx = 0;
                // Only F1 to F3 of the selected columns are copied, into GlobalTSCountF1 to F3. A
                // non-integer value throws, because this loop has no try.
                sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5 from KeyTSCount where A0188=" + user.UserID.ToString();
                System.Data.SqlClient.SqlDataReader read = data.ExecuteReader(sql);
                while (read.Read())
                {
                    flagx = 1;
                    GlobalView.GlobalTSCountF1 = int.Parse(read["F1"].ToString()); ;
                    GlobalView.GlobalTSCountF2 = int.Parse(read["F2"].ToString());
                    GlobalView.GlobalTSCountF3 = int.Parse(read["F3"].ToString());
                }
                read.Close();
                data.Close();

                if (flagx == 0)
                {
                    sql = "insert into KeyTSCount (A0188) values (" + user.UserID.ToString() + ")";
                    data.ExecuteNonQuery(sql);
                }
            }

            // This entry and the next take their counts after the reload.
            job = new todo_filter { count = GlobalView.GlobalTSCountF2, favorite = true, id = -8887, name = "别人的提醒", type = "todo" };
            alldata.Add(job);

            job = new todo_filter { count = GlobalView.GlobalTSCountF3, favorite = true, id = -8889, name = "所有提醒", type = "todo" }; ;
            alldata.Add(job);

            sql = @"select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=5 and QCreUser=" + user.UserID.ToString()+" and ParentBM='ROOT'";
            DataView dv = data.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    job = new todo_filter { count =int.Parse(drv["CVCount"].ToString()), favorite = false, id = int.Parse(drv["ID"].ToString()), name = drv["QName"].ToString(), type = "todo" };
                    if (drv["F1C"].ToString() == "1")
                    {
                        job.QueryItem.Add("team_id", drv["F1"].ToString());
                    }
                    if (drv["F2C"].ToString() == "1")
                    {
                        job.QueryItem.Add("team_text", drv["F2"].ToString());
                    }
                    if (drv["F3C"].ToString() == "1")
                    {
                        job.QueryItem.Add("user_id", drv["F3"].ToString());
                    }
                    if (drv["F4C"].ToString() == "1")
                    {
                        job.QueryItem.Add("date__this_week", drv["F4"].ToString());
                    }
                    if (drv["F5C"].ToString() == "1")
                    {
                        job.QueryItem.Add("category", drv["F5"].ToString());
                    }
                    if (drv["F6C"].ToString() == "1")
                    {
                        job.QueryItem.Add("done__eq", drv["F6"].ToString());
                    }
                    if (drv["F7C"].ToString() == "1")
                    {
                        job.QueryItem.Add("addedBy__eq", drv["F7"].ToString());
                    }
                    // The row id is added last as an int, linking the entry to its
                    // QuickFilterMaster row. A row that throws anywhere above is dropped by the
                    // catch.
                    job.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));

                    alldata.Add(job);
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
            return alldata;
        }

        /// <summary>
        /// Always returns an empty message_filter list, with no database access.
        /// </summary>
        public object getMessageQueryFilter()
        {
            List<message_filter> alldata = new List<message_filter>();
            return alldata;
        }

        /// <summary>
        /// Always returns an empty list typed as List&lt;object&gt;.
        /// </summary>
        public object getFloatingQueryFilter()
        {
            List<object> alldata = new List<object>();
            return alldata;
        }
    }
}
