/*
 * Builds the list of pipeline filters for the current user's team view by combining built-in
 * status filters with the user's own saved quick filters. Counts for the built-in filters arrive
 * through the ref strings. They are reloaded from KeyPipelineTeamCount, and written back into
 * those refs, when the strPJ8888 or strPJ8889 value is "0"; if the user has no count row yet, an
 * empty one is inserted. When KeyQueryFilterOrder holds a saved id list for the user, the built-in
 * filters follow that list; otherwise a fixed default order is used, with two entries depending on
 * global flags. Saved quick filters from QuickFilterMaster are then appended, and the combined
 * list is returned as object.
 */
using System.Collections.Generic;
using System.Data;
using System;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

using Newtonsoft.Json.Linq;
using System.Linq;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 有关Filter的逻辑实现
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {     
     
        /// <summary>
        /// Returns a List&lt;joborder_filter&gt; typed as object. The ref strings are both inputs
        /// and outputs, and each is paired with one built-in filter: strPJ8883 Shortlist, strPJ8884
        /// Reject, strPJ8885 OfferSign, strPJ88852 OverTime, strPJ8886 ClientInterview, strPJ88867
        /// FinalInterview, strPJ8887 CVSent, strPJ8889 Onboard, strPJ88891 Onboard1, strPJ88892
        /// Onboard2 and strPJ88826 CVPM. strPJ8888 is not used as a count; it only takes part in
        /// the reload test and is refreshed from column F6. Any count that reaches int.Parse must
        /// hold integer text, or FormatException reaches the caller, because only the quick-filter
        /// loop catches exceptions.
        /// </summary>
        public object GetPipelineQueryFilterTeam(ref string strPJ8883, ref string strPJ8884, ref string strPJ8885, ref string strPJ8886, ref string strPJ8887, ref string strPJ8888, ref string strPJ8889, ref string strPJ88891, ref string strPJ88892, ref string strPJ88867, ref string strPJ88852,ref string strPJ88826)
        {
            // The order of the Add calls below is the order of the returned list, so built-in
            // filters always come before saved quick filters.
            List<joborder_filter> listFilter = new List<joborder_filter>();

            // One data-access object serves every query in the method: the order lookup, the count
            // reload, the possible insert and the quick-filter read.
            LsDataAccess.TDataAccess tda = new LsDataAccess.TDataAccess();
            string sSql = "";

            // idlist is a comma-separated list of built-in filter ids, stored per user under type
            // 'pipelineteam', that fixes which built-in filters appear and in what order.
            sSql = "select idlist from KeyQueryFilterOrder where type='pipelineteam' and A0188=" + user.UserID.ToString();
            object obj = tda.ExecuteScalar(sSql);

            // A missing row, a NULL column and an empty string are all treated the same way, so
            // any of them sends control to the default-order branch.
            if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() != "")
            {
                // Counts are reloaded only when one of these two values is "0". For example, a
                // caller passing strPJ8888="0" and strPJ8889="7" triggers the database read, while
                // "4" and "7" skip it, and the passed counts are used exactly as given.
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    int iflag = 0;
                    // isnull turns NULL count columns into 0, so every ref filled from this row
                    // holds integer text for the int.Parse calls that follow. Columns map F1 to
                    // strPJ8883, F2 to strPJ8884, F3 to strPJ8885, F4 to strPJ8886, F47 to
                    // strPJ88867, F5 to strPJ8887, F6 to strPJ8888, F7 to strPJ8889, F71 to
                    // strPJ88891, F72 to strPJ88892, F9 to strPJ88852 and F10 to strPJ88826.
                    sSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10 from KeyPipelineTeamCount where A0188=" + user.UserID.ToString();
                    IDataReader dr = tda.ExecuteReader(sSql);
                    // If several rows match the user, each one overwrites the refs, so the last
                    // row read wins; iflag only records that at least one row was found.
                    while (dr.Read())
                    {
                        iflag = 1;
                        strPJ8883 = dr["F1"].ToString();
                        strPJ8884 = dr["F2"].ToString();
                        strPJ8885 = dr["F3"].ToString();
                        strPJ88852 = dr["F9"].ToString();
                        strPJ8886 = dr["F4"].ToString();
                        strPJ88867 = dr["F47"].ToString();
                        strPJ8887 = dr["F5"].ToString();
                        strPJ8888 = dr["F6"].ToString();
                        strPJ8889 = dr["F7"].ToString();
                        strPJ88891 = dr["F71"].ToString();
                        strPJ88892 = dr["F72"].ToString();
                        strPJ88826 = dr["F10"].ToString();
                    }
                    dr.Close();
                    tda.Close();
                    // With no count row, one is inserted holding only the user id, so later
                    // reloads find a row. In this call the refs keep the values the caller passed
                    // in.
                    if (iflag == 0)
                    {
                        sSql = "insert into KeyPipelineTeamCount (A0188) values (" + user.UserID.ToString() + ")";
                        tda.ExecuteNonQuery(sSql);
                    }
                }
                string sListIndex = obj.ToString();
                // Entries are trimmed before comparison, so "-888799, -888399" yields the CVSent
                // filter first and then the Shortlist filter. Ids that match no branch add
                // nothing, and a repeated id adds the same filter twice.
                foreach (string sIndex in sListIndex.Split(','))
                {
                    // A blank entry ends the whole scan rather than being skipped:
                    // "-888399,,-888799" produces only the Shortlist filter, and a trailing comma
                    // simply stops the loop at the end.
                    if (sIndex.Trim() == "") break;
                    else if (sIndex.Trim() == "-888399")
                    {
                        // Each built-in branch builds a favorite filter with a fixed id, display
                        // name and type "pipeline". It adds a cStatus and jobStatus__eq pair to
                        // QueryItem and takes its count from the paired ref string.
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8883);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888399;
                        orderFilterModel1.name = "团队未推荐";
                        orderFilterModel1.QueryItem.Add("cStatus", "Shortlist");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (GlobalView.GetPMShowFlagParam() == "1" && sIndex.Trim() == "-888261")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ88826);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888261;
                        orderFilterModel1.name = "团队推荐对接人";
                        orderFilterModel1.QueryItem.Add("cStatus", "CVPM");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-888799")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8887);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888799;
                        orderFilterModel1.name = "团队推荐客户";
                        orderFilterModel1.QueryItem.Add("cStatus", "CVSent");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-888699")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8886);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888699;
                        orderFilterModel1.name = "团队面试";
                        orderFilterModel1.QueryItem.Add("cStatus", "ClientInterview");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-8886799")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ88867);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -8886799;
                        orderFilterModel1.name = "团队终试";
                        orderFilterModel1.QueryItem.Add("cStatus", "FinalInterview");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-888599")
                    {
                        // OfferSign and the later stage filters carry jobStatus__eq "All", while
                        // Shortlist, CVPM, CVSent, ClientInterview, FinalInterview and Reject
                        // carry "Live".
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8885);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888599;
                        orderFilterModel1.name = "团队Offer";
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                        orderFilterModel1.QueryItem.Add("cStatus", "OfferSign");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-8885299")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ88852);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -8885299;
                        orderFilterModel1.name = "团队逾期未入职";
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                        orderFilterModel1.QueryItem.Add("cStatus", "OverTime");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-888999")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8889);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888999;
                        orderFilterModel1.name = "团队入职";
                        orderFilterModel1.QueryItem.Add("cStatus", "Onboard");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-8889199")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ88891);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -8889199;
                        orderFilterModel1.name = "团队过保证期";
                        orderFilterModel1.QueryItem.Add("cStatus", "Onboard1");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-8889299")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ88892);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -8889299;
                        orderFilterModel1.name = "团队没过保证期";
                        orderFilterModel1.QueryItem.Add("cStatus", "Onboard2");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                    else if (sIndex.Trim() == "-888499")
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(strPJ8884);
                        orderFilterModel1.favorite = true;
                        orderFilterModel1.id = -888499;
                        orderFilterModel1.name = "团队淘汰";
                        orderFilterModel1.QueryItem.Add("cStatus", "Reject");
                        orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                        orderFilterModel1.type = "pipeline";

                        listFilter.Add(orderFilterModel1);
                    }
                }
            }
            else
            {
                // This shortlist filter is built before the count reload below. Its count
                // is set again from strPJ8883 after the reload.
                joborder_filter orderFilterModel1 = new joborder_filter();

                // This parse uses the count passed in by the caller, before any reload, so
                // strPJ8883 must be valid integer text even when a reload is about to replace it.
                orderFilterModel1.count = int.Parse(strPJ8883);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888399;
                orderFilterModel1.name = "团队未推荐";
                orderFilterModel1.QueryItem.Add("cStatus", "Shortlist");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);               

                // This is the same reload-or-insert step as in the saved-order branch, with the
                // same column-to-ref mapping and the same trigger on strPJ8888 or strPJ8889 being
                // "0".
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    int iflag = 0;
                    sSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10 from KeyPipelineTeamCount where A0188=" + user.UserID.ToString();
                    IDataReader dr = tda.ExecuteReader(sSql);
                    while (dr.Read())
                    {
                        iflag = 1;
                        strPJ8883 = dr["F1"].ToString();
                        strPJ8884 = dr["F2"].ToString();
                        strPJ8885 = dr["F3"].ToString();
                        strPJ88852 = dr["F9"].ToString();
                        strPJ8886 = dr["F4"].ToString();
                        strPJ88867 = dr["F47"].ToString();
                        strPJ8887 = dr["F5"].ToString();
                        strPJ8888 = dr["F6"].ToString();
                        strPJ8889 = dr["F7"].ToString();
                        strPJ88891 = dr["F71"].ToString();
                        strPJ88892 = dr["F72"].ToString();
                        strPJ88826 = dr["F10"].ToString();
                    }
                    dr.Close();
                    tda.Close();
                    if (iflag == 0)
                    {
                        sSql = "insert into KeyPipelineTeamCount (A0188) values (" + user.UserID.ToString() + ")";
                        tda.ExecuteNonQuery(sSql);
                    }
                }
                // orderFilterModel1 still points to the object already added to the list, so this
                // assignment updates that listed entry in place.
                orderFilterModel1.count = int.Parse(strPJ8883);
                // The CVPM filter is placed right after Shortlist only when the global PM flag is
                // "1"; otherwise the default list goes straight to CVSent.
                if (GlobalView.GetPMShowFlagParam() == "1")
                {
                    // Pointing the variable at a new object leaves the Shortlist entry already in
                    // the list unchanged. Each following block reuses the variable the same way.
                    orderFilterModel1 = new joborder_filter();

                    orderFilterModel1.count = int.Parse(strPJ88826);
                    orderFilterModel1.favorite = true;
                    orderFilterModel1.id = -888261;
                    orderFilterModel1.name = "团队推荐对接人";
                    orderFilterModel1.QueryItem.Add("cStatus", "CVPM");
                    orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                    orderFilterModel1.type = "pipeline";

                    listFilter.Add(orderFilterModel1);
                }
                // The default order continues as CVSent, ClientInterview, FinalInterview, an
                // optional OfferTalk, OfferSign, OverTime, Onboard, Onboard1, Onboard2 and Reject.
                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ8887);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888799;
                orderFilterModel1.name = "团队推荐客户";
                orderFilterModel1.QueryItem.Add("cStatus", "CVSent");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ8886);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888699;
                orderFilterModel1.name = "团队面试";
                orderFilterModel1.QueryItem.Add("cStatus", "ClientInterview");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ88867);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -8886799;
                orderFilterModel1.name = "团队终试";
                orderFilterModel1.QueryItem.Add("cStatus", "FinalInterview");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);
                // The OfferTalk filter is added only when the global offer-talk flag is "1", and
                // its count is always 0. The id -8886800 has no case in the saved-order branch, so
                // it appears only when the user has no saved order.
                if(GlobalView.GetOfferTalkFlagParam()=="1")
                {
                    orderFilterModel1 = new joborder_filter();

                    orderFilterModel1.count = 0;
                    orderFilterModel1.favorite = true;
                    orderFilterModel1.id = -8886800;
                    orderFilterModel1.name = "团队Offer谈判";
                    orderFilterModel1.QueryItem.Add("cStatus", "OfferTalk");
                    orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                    orderFilterModel1.type = "pipeline";

                    listFilter.Add(orderFilterModel1);
                }
                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ8885);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888599;
                orderFilterModel1.name = "团队Offer";
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                orderFilterModel1.QueryItem.Add("cStatus", "OfferSign");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ88852);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -8885299;
                orderFilterModel1.name = "团队逾期未入职";
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                orderFilterModel1.QueryItem.Add("cStatus", "OverTime");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ8889);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888999;
                orderFilterModel1.name = "团队入职";
                orderFilterModel1.QueryItem.Add("cStatus", "Onboard");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ88891);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -8889199;
                orderFilterModel1.name = "团队过保证期";
                orderFilterModel1.QueryItem.Add("cStatus", "Onboard1");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ88892);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -8889299;
                orderFilterModel1.name = "团队没过保证期";
                orderFilterModel1.QueryItem.Add("cStatus", "Onboard2");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "All");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);

                orderFilterModel1 = new joborder_filter();

                orderFilterModel1.count = int.Parse(strPJ8884);
                orderFilterModel1.favorite = true;
                orderFilterModel1.id = -888499;
                orderFilterModel1.name = "团队淘汰";
                orderFilterModel1.QueryItem.Add("cStatus", "Reject");
                orderFilterModel1.QueryItem.Add("jobStatus__eq", "Live");
                orderFilterModel1.type = "pipeline";

                listFilter.Add(orderFilterModel1);
            }
            // Loads the user's own quick filters: QType 33, created by this user, with ParentBM
            // 'ROOT' and sorted by colorder. A NULL CVCount is read as 0, and the isnull wrappers
            // make F18 to F20 and their flags read as an empty string or 0 instead of NULL.
            sSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=33 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder";
            {
                // Only the first table of the result is read, and iteration follows the view's row
                // order, which keeps the colorder sort of the query.
                DataView dv = tda.ExecuteWithQuery(sSql).Tables[0].DefaultView;
                foreach (DataRowView drv in dv)
                {
                    // Each row is built inside its own try, so a row whose ID or CVCount is not
                    // integer text, or that throws for any other reason, is left out. The
                    // remaining rows and all filters already added are kept.
                    try
                    {
                        joborder_filter orderFilterModel1 = new joborder_filter();

                        orderFilterModel1.count = int.Parse(drv["CVCount"].ToString());
                        // Saved quick filters are marked as not favorite, while every built-in
                        // filter above is marked favorite.
                        orderFilterModel1.favorite = false;
                        // The database ID becomes the filter id. It is parsed here and again when
                        // it is stored as QuickFilterMasterID below.
                        orderFilterModel1.id = int.Parse(drv["ID"].ToString());
                        orderFilterModel1.name = drv["QName"].ToString();
                        orderFilterModel1.type = "pipeline";
                        // A column is applied only when its paired flag column is exactly "1" and
                        // its value is neither NULL nor blank. For example, F1C="1" with F1="Live"
                        // adds jobStatus__eq "Live", while F1C="0" ignores F1 whatever it holds.
                        // The same rule maps F2 to F12 onto their query keys.
                        if (drv["F1C"].ToString() == "1" && !Convert.IsDBNull(drv["F1"]) && drv["F1"] != null && drv["F1"].ToString().Trim() != "")
                        {
                            // Values are added exactly as stored. Trim is used only to decide
                            // whether a value is blank, so surrounding spaces remain in the query
                            // item.
                            orderFilterModel1.QueryItem.Add("jobStatus__eq", drv["F1"].ToString());
                        }
                        if (drv["F2C"].ToString() == "1" && !Convert.IsDBNull(drv["F2"]) && drv["F2"] != null && drv["F2"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("cStatus", drv["F2"].ToString());
                        }
                        if (drv["F3C"].ToString() == "1" && !Convert.IsDBNull(drv["F3"]) && drv["F3"] != null && drv["F3"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("client__name__icontains", drv["F3"].ToString());
                        }
                        if (drv["F4C"].ToString() == "1" && !Convert.IsDBNull(drv["F4"]) && drv["F4"] != null && drv["F4"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("tags", drv["F4"].ToString());
                        }
                        if (drv["F5C"].ToString() == "1" && !Convert.IsDBNull(drv["F5"]) && drv["F5"] != null && drv["F5"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("client__industry__id__eq", drv["F5"].ToString());
                        }
                        if (drv["F6C"].ToString() == "1" && !Convert.IsDBNull(drv["F6"]) && drv["F6"] != null && drv["F6"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("client__industry_text", drv["F6"].ToString());
                        }
                        if (drv["F7C"].ToString() == "1" && !Convert.IsDBNull(drv["F7"]) && drv["F7"] != null && drv["F7"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("function_id", drv["F7"].ToString());
                        }
                        if (drv["F8C"].ToString() == "1" && !Convert.IsDBNull(drv["F8"]) && drv["F8"] != null && drv["F8"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("function_name", drv["F8"].ToString());
                        }
                        if (drv["F9C"].ToString() == "1" && !Convert.IsDBNull(drv["F9"]) && drv["F9"] != null && drv["F9"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("jobTitle__icontains", drv["F9"].ToString());
                        }
                        if (drv["F10C"].ToString() == "1" && !Convert.IsDBNull(drv["F10"]) && drv["F10"] != null && drv["F10"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("PResponse", drv["F10"].ToString());
                        }
                        if (drv["F11C"].ToString() == "1" && !Convert.IsDBNull(drv["F11"]) && drv["F11"] != null && drv["F11"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("team_id", drv["F11"].ToString());
                        }
                        if (drv["F12C"].ToString() == "1" && !Convert.IsDBNull(drv["F12"]) && drv["F12"] != null && drv["F12"].ToString().Trim() != "")
                        {
                            orderFilterModel1.QueryItem.Add("team_text", drv["F12"].ToString());
                        }
                        // Unlike the string items above, this entry is added as an int. It ties
                        // the filter back to its QuickFilterMaster row.
                        orderFilterModel1.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));
                        listFilter.Add(orderFilterModel1);


                    }
                    catch (Exception)
                    { }
                }
                
                // The returned list holds the built-in filters first, in saved or default order,
                // followed by the saved quick filters in colorder, and each saved filter is
                // present only if its row did not throw.
                return listFilter;
            }
        }       
    }

}
