/*
 * Builds the list of extra report shortcuts for the current user. Each shortcut is a
 * joborder_filter whose QueryItem entry "report" holds a "kpi?type=..." target. GetReportMore
 * first reads a comma-separated id list saved for the user in KeyQueryFilterOrder. When that list
 * is present, it emits one entry per recognised id, in the saved order. When nothing is saved, it
 * emits a fixed default set instead. In both paths some entries depend on user.UserID being -99 or
 * on flags read through GlobalView, and the finished list is returned typed as Object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LsDataAccess;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;




namespace SelsaRio.Logic
{
    /// <summary>
    /// 滤器逻辑类
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// Always returns the new list built below, never null. The list can still be empty when a
        /// saved id list exists but none of its ids is recognised, or when every recognised id
        /// fails its condition. Every entry built here has count 0, favorite true and type
        /// "reportmore", so entries differ only by id, name and the "report" query item.
        /// </summary>
        public Object GetReportMore()
        {
            //GetReportMore
            List<SelsaRio.Entity.Basic.joborder_filter> filterModelList = new List<SelsaRio.Entity.Basic.joborder_filter>();


            // A new data-access object is created on each call and nothing is kept between calls,
            // so a change to the saved list shows up on the next call.
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string sql = "";
            // Filters on type 'reportmore' and on column A0188 equal to the current user's id, so
            // each user has a separate saved list. The same "reportmore" text is later written
            // into every entry's type.
            sql = "select idlist from KeyQueryFilterOrder where type='reportmore' and A0188=" + user.UserID.ToString();
            // Only this one value is read back. It is treated as the comma-separated id text, for
            // example "-88836,-88831".
            Object o = db.ExecuteScalar(sql);
            // Null, a database null and empty text all count as "nothing saved" and lead to the
            // default set in the else branch. Text made only of spaces or commas is not empty, so
            // it takes this branch: " " or "," hits the blank check on its first piece and yields
            // an empty list.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {
                // Split keeps empty pieces, so "-88831,,-88832" gives three pieces with an empty
                // middle one. Spaces around an id stay in the piece and are removed by Trim in
                // each comparison, so " -88832" still matches.
                string[] ids = o.ToString().Split(',');
                foreach (string id in ids)
                {
                    // A blank piece ends the whole scan, not just the current piece. For
                    // "-88831,,-88832" only -88831 is emitted. A trailing comma, as in
                    // "-88831,-88832,", simply stops after the last real id.
                    if (id.Trim() == "")
                    {
                        break;
                    }
                    // Each piece is tested against every block below in turn. All the tested ids
                    // are distinct, so a piece matches at most one block and adds at most one
                    // entry. Unrecognised ids add nothing, and an id saved twice gives two
                    // entries. Example: "-88836,-88831" for a user whose UserID is 5 yields -88836
                    // then -88831.
                    if (id.Trim() == "-88831")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        // These field values repeat in every block of the method: count 0 and
                        // favorite true. Only id, name and the report target change from block to
                        // block.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        // The stored id is the int form of the text just matched, so a caller can
                        // map an entry back to the piece that produced it.
                        filterModel.id = -88831;
                        filterModel.name = "人才城市分布";
                        // Each model receives exactly one QueryItem entry, keyed "report", whose
                        // value is the target "kpi?type=resumecitytj" for this id.
                        filterModel.QueryItem.Add("report", "kpi?type=resumecitytj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    // -88832 maps to resumeeducationtj. Like the blocks from -88831 to -88845, it
                    // depends only on the id and checks neither the user nor any flag.
                    if (id.Trim() == "-88832")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88832;
                        filterModel.name = "人才学历分布";
                        filterModel.QueryItem.Add("report", "kpi?type=resumeeducationtj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    // -88833 maps to resumeindustrytj. The output position comes from where the id
                    // sits in the saved text, not from the order of these blocks.
                    if (id.Trim() == "-88833")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88833;
                        filterModel.name = "人才行业分布";
                        filterModel.QueryItem.Add("report", "kpi?type=resumeindustrytj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    // -88834 maps to resumefunctiontj. It is built the same way as the three
                    // blocks above.
                    if (id.Trim() == "-88834")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88834;
                        filterModel.name = "人才职能分布";
                        filterModel.QueryItem.Add("report", "kpi?type=resumefunctiontj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    // -88835 maps to rycompliancetz. It has no extra condition.
                    if (id.Trim() == "-88835")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88835;
                        filterModel.name = "人才合规报表";
                        filterModel.QueryItem.Add("report", "kpi?type=rycompliancetz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    // -88836 maps to cvsourcetj. In the example "-88836,-88831", this entry comes
                    // first because its piece is scanned first.
                    if (id.Trim() == "-88836")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88836;
                        filterModel.name = "简历来源统计";
                        filterModel.QueryItem.Add("report", "kpi?type=cvsourcetj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    // -88837 maps to rcnotetj. Its block is separate from the seven-digit id
                    // tested next.
                    if (id.Trim() == "-88837")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88837;
                        filterModel.name = "人才备注统计";
                        filterModel.QueryItem.Add("report", "kpi?type=rcnotetj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    // -888371 is a different seven-digit id, not a variant of -88837. The whole
                    // trimmed piece is compared, so "-88837" never matches this block and
                    // "-888371" never matches the previous one.
                    if (id.Trim() == "-888371")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -888371;
                        filterModel.name = "人才备注汇总";
                        filterModel.QueryItem.Add("report", "kpi?type=AllRemarkDetail");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    //含BD信息备注
                    if (id.Trim() == "-88838")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        // -88838 maps to BDF7Detail. It has no user or flag condition.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88838;
                        filterModel.name = "含BD信息备注";
                        filterModel.QueryItem.Add("report", "kpi?type=BDF7Detail");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    //含人脉介绍备注
                    if (id.Trim() == "-88839")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        // -88839 maps to RMF7Detail and follows the same pattern as -88838.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88839;
                        filterModel.name = "含人脉介绍备注";
                        filterModel.QueryItem.Add("report", "kpi?type=RMF7Detail");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    if (id.Trim() == "-88840")
                    {
                        //日常工作
                        joborder_filter filterModel = new joborder_filter();
                        // -88840 maps to prnotetj and is the last entry of the unconditional run
                        // that starts at -88831.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88840;
                        filterModel.name = "项目备注统计";
                        filterModel.QueryItem.Add("report", "kpi?type=prnotetj");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
					if(id.Trim()=="-88845")
					{
					  //客户备注统计
					  joborder_filter filterModel = new joborder_filter();
					  // -88845 maps to cunotetj. Both this branch and the default list place it
					  // among the note reports, even though its number lies outside the -88831 to
					  // -88840 run.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88845;
					  filterModel.name="客户备注统计";
					  filterModel.QueryItem.Add("report","kpi?type=cunotetj");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
                    if (id.Trim() == "-888431")
                    {
                        //业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -888431 maps to industrylytz. As with -888371, the exact text match
                        // keeps it apart from -88843 further down.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -888431;
                        filterModel.name = "行业业绩分析";
                        filterModel.QueryItem.Add("report", "kpi?type=industrylytz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    if (id.Trim() == "-888432")
                    {
                        //职能业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -888432 maps to functionlytz. Like -888431, it is seven digits long and
                        // does not match -88843 or -88844.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -888432;
                        filterModel.name = "职能业绩分析";
                        filterModel.QueryItem.Add("report", "kpi?type=functionlytz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }

                    if (id.Trim() == "-88841")
                    {
                        //业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -88841 maps to LYMoneyCashDetails. This block and the next three (-88842
                        // to -88844) have no extra condition.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88841;
                        filterModel.name = "业绩分配明细";
                        filterModel.QueryItem.Add("report", "kpi?type=LYMoneyCashDetails");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    if (id.Trim() == "-88842")
                    {
                        //业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -88842 maps to ryefficiencytz.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88842;
                        filterModel.name = "顾问效率分析";
                        filterModel.QueryItem.Add("report", "kpi?type=ryefficiencytz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    if (id.Trim() == "-88843")
                    {
                        //业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -88843 maps to customerefficiencytz. Because the match is on exact text,
                        // a saved "-888431" is handled only by its own block above.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88843;
                        filterModel.name = "客户效率分析";
                        filterModel.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
                    if (id.Trim() == "-88844")
                    {
                        //业绩分析
                        joborder_filter filterModel = new joborder_filter();
                        // -88844 maps to functionefficiencytz.
                        filterModel.count = 0;
                        filterModel.favorite = true;
                        filterModel.id = -88844;
                        filterModel.name = "职能效率分析";
                        filterModel.QueryItem.Add("report", "kpi?type=functionefficiencytz");
                        filterModel.type = "reportmore";
                        filterModelList.Add(filterModel);
                    }
					if(id.Trim()=="-88851")
					{
					  //业绩分析
					  joborder_filter filterModel = new joborder_filter();
					  // -88851 maps to AssignLYTable. It is tested before -88849, but the output
					  // order still follows the saved text.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88851;
					  filterModel.name="Offer过程分析";
					  filterModel.QueryItem.Add("report","kpi?type=AssignLYTable");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					if(id.Trim()=="-88849")
					{
					  //拒接Offer汇总
					  joborder_filter filterModel = new joborder_filter();
					  // -88849 maps to RefuseOffer and has no extra condition.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88849;
					  filterModel.name="拒接Offer汇总";
					  filterModel.QueryItem.Add("report","kpi?type=RefuseOffer");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					if(id.Trim()=="-88860")
					{
						//淘汰原因分析
					  joborder_filter filterModel = new joborder_filter();
					  // -88860 maps to rejecttz and has no extra condition.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88860;
					  filterModel.name="淘汰原因分析";
					  filterModel.QueryItem.Add("report","kpi?type=rejecttz");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					if(id.Trim()=="-88861")
					{
					  //简历更新分析
					  joborder_filter filterModel = new joborder_filter();
					  // -88861 maps to rycvupdatetz and has no extra condition.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88861;
					  filterModel.name="简历更新分析";
					  filterModel.QueryItem.Add("report","kpi?type=rycvupdatetz");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					if(id.Trim()=="-88850")
					{
					  //业绩分析
					  joborder_filter filterModel = new joborder_filter();
					  // -88850 maps to CustomerConnect and has no extra condition.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88850;
					  filterModel.name="联系人统计";
					  filterModel.QueryItem.Add("report","kpi?type=CustomerConnect");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					if(id.Trim()=="-88855")
					{
					  //查看信息统计
					  joborder_filter filterModel = new joborder_filter();
					  // -88855 maps to RYMonitorTZ. It is the last entry here that depends only on
					  // the id.
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88855;
					  filterModel.name="查看信息统计";
					  filterModel.QueryItem.Add("report","kpi?type=RYMonitorTZ");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					// Both the id match and user.UserID equal to -99 are required. For any other
					// user a saved -88846 is dropped without notice, so an entry in the saved list
					// alone cannot produce this shortcut.
					if(id.Trim()=="-88846"&&user.UserID==-99)
					{
					  //简历回收站
					  joborder_filter filterModel = new joborder_filter();
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88846;
					  filterModel.name="简历回收站";
					  filterModel.QueryItem.Add("report","kpi?type=CVRecycleBin");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					// -88847 maps to ProjectRecycleBin and has the same -99 condition as -88846.
					if(id.Trim()=="-88847"&&user.UserID==-99)
					{
					  //项目回收站
					  joborder_filter filterModel = new joborder_filter();
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88847;
					  filterModel.name="项目回收站";
					  filterModel.QueryItem.Add("report","kpi?type=ProjectRecycleBin");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}
					// -88848 maps to CustomerRecycleBin and also requires user.UserID to be -99.
					if(id.Trim()=="-88848"&&user.UserID==-99)
					{
					  //客户回收站
					  joborder_filter filterModel = new joborder_filter();
					  filterModel.count=0;
					  filterModel.favorite=true;
					  filterModel.id=-88848;
					  filterModel.name="客户回收站";
					  filterModel.QueryItem.Add("report","kpi?type=CustomerRecycleBin");
					  filterModel.type="reportmore";
					  filterModelList.Add(filterModel);
					}

                    //项目信息汇总表
                    if (GlobalView.GetSiyiFlagParam() == "1")
                    {
                        // The surrounding flag check runs once for every piece scanned, so
                        // GetSiyiFlagParam is called once per piece. -88856 and -88857 are emitted
                        // only while it returns "1", and they are not tied to any particular user.
                        if (id.Trim() == "-88856")
                        {
                            //项目信息汇总表
                            joborder_filter filterModel = new joborder_filter();
                            filterModel.count = 0;
                            filterModel.favorite = true;
                            filterModel.id = -88856;
                            filterModel.name = "项目信息汇总表";
                            filterModel.QueryItem.Add("report", "kpi?type=AllProjectInfo");
                            filterModel.type = "reportmore";
                            filterModelList.Add(filterModel);
                        }
                        // -88857 maps to AllRecommendTable under the same flag as -88856. When the
                        // flag is not "1", a saved -88857 adds nothing.
                        if (id.Trim() == "-88857")
                        {
                            //人才信息汇总表
                            joborder_filter filterModel = new joborder_filter();
                            filterModel.count = 0;
                            filterModel.favorite = true;
                            filterModel.id = -88857;
                            filterModel.name = "候选人信息汇总表";
                            filterModel.QueryItem.Add("report", "kpi?type=AllRecommendTable");
                            filterModel.type = "reportmore";
                            filterModelList.Add(filterModel);
                        }
                    }

                    //兼职 项目候选人汇总表
                    if (GlobalView.GetPartTimeLTFlagParam() == "1")
                    {
                        // Needs GetPartTimeLTFlagParam to return "1" and user.UserID to be -99.
                        // With the flag on but another user, a saved -88859 is still dropped.
                        if (id.Trim() == "-88859" && user.UserID == -99)
                        {
                            //兼职人员业务统计
                            joborder_filter filterModel = new joborder_filter();
                            filterModel.count = 0;
                            filterModel.favorite = true;
                            filterModel.id = -88859;
                            filterModel.name = "兼职人员业务统计";
                            filterModel.QueryItem.Add("report", "kpi?type=table1parttime");
                            filterModel.type = "reportmore";
                            filterModelList.Add(filterModel);
                        }
                        // -88858 maps to ProjectResumeTableparttime under the same two conditions
                        // as -88859.
                        if (id.Trim() == "-88858" && user.UserID == -99)
                        {
                            //兼职人员项目候选人汇总
                            joborder_filter filterModel = new joborder_filter();
                            filterModel.count = 0;
                            filterModel.favorite = true;
                            filterModel.id = -88858;
                            filterModel.name = "兼职人员项目候选人汇总";
                            filterModel.QueryItem.Add("report", "kpi?type=ProjectResumeTableparttime");
                            filterModel.type = "reportmore";
                            filterModelList.Add(filterModel);
                        }
                    }

                }
            }
            else
            {
                // The default set used when nothing is saved. It holds 24 unconditional entries in
                // a fixed order, from -88831 to -88855, followed by up to 2 flag entries, 3
                // recycle-bin entries and 2 part-time entries, so at most 31 entries.
                joborder_filter filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88831;
                filterModel.name = "人才城市分布";
                filterModel.QueryItem.Add("report", "kpi?type=resumecitytj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                // One variable is reused for every entry, but each entry gets a new instance
                // before its fields are set. Without the new instance, the assignments would
                // change the object already added to the list.
                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88832;
                filterModel.name = "人才学历分布";
                filterModel.QueryItem.Add("report", "kpi?type=resumeeducationtj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88833;
                filterModel.name = "人才行业分布";
                filterModel.QueryItem.Add("report", "kpi?type=resumeindustrytj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88834;
                filterModel.name = "人才职能分布";
                filterModel.QueryItem.Add("report", "kpi?type=resumefunctiontj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88835;
                filterModel.name = "人才合规报表";
                filterModel.QueryItem.Add("report", "kpi?type=rycompliancetz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88836;
                filterModel.name = "简历来源统计";
                filterModel.QueryItem.Add("report", "kpi?type=cvsourcetj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);


                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                // -88837 is followed directly by the separate id -888371, the same pairing the
                // saved-list branch gives when both are saved in that order.
                filterModel.id = -88837;
                filterModel.name = "人才备注统计";
                filterModel.QueryItem.Add("report", "kpi?type=rcnotetj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -888371;
                filterModel.name = "人才备注汇总";
                filterModel.QueryItem.Add("report", "kpi?type=AllRemarkDetail");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                //含BD信息备注
                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                // -88838 and -88839 follow the note-summary entry. As in the other branch, they
                // have no condition.
                filterModel.id = -88838;
                filterModel.name = "含BD信息备注";
                filterModel.QueryItem.Add("report", "kpi?type=BDF7Detail");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                //含人脉介绍备注
                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88839;
                filterModel.name = "含人脉介绍备注";
                filterModel.QueryItem.Add("report", "kpi?type=RMF7Detail");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);


                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88840;
                filterModel.name = "项目备注统计";
                filterModel.QueryItem.Add("report", "kpi?type=prnotetj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                // -88845 comes after -88840 here, so the default order is not sorted by id value.
                filterModel.id = -88845;
                filterModel.name = "客户备注统计";
                filterModel.QueryItem.Add("report", "kpi?type=cunotetj");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                // -888431 and -888432 come before -88841 in the default order, which again shows
                // the order is fixed by position in the code, not by the numbers.
                filterModel.id = -888431;
                filterModel.name = "行业业绩分析";
                filterModel.QueryItem.Add("report", "kpi?type=industrylytz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -888432;
                filterModel.name = "职能业绩分析";
                filterModel.QueryItem.Add("report", "kpi?type=functionlytz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88841;
                filterModel.name = "业绩分配明细";
                filterModel.QueryItem.Add("report", "kpi?type=LYMoneyCashDetails");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88842;
                filterModel.name = "顾问效率分析";
                filterModel.QueryItem.Add("report", "kpi?type=ryefficiencytz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88843;
                filterModel.name = "客户效率分析";
                filterModel.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

                filterModel = new joborder_filter();
                filterModel.count = 0;
                filterModel.favorite = true;
                filterModel.id = -88844;
                filterModel.name = "职能效率分析";
                filterModel.QueryItem.Add("report", "kpi?type=functionefficiencytz");
                filterModel.type = "reportmore";
                filterModelList.Add(filterModel);

				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				// -88851 precedes -88849 here. The default order runs -88851, -88849, -88860,
				// -88861, -88850, -88855.
				filterModel.id = -88851;
				filterModel.name = "Offer过程分析";
				filterModel.QueryItem.Add("report", "kpi?type=AssignLYTable");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);
				
				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				filterModel.id = -88849;
				filterModel.name = "拒接Offer汇总";
				filterModel.QueryItem.Add("report", "kpi?type=RefuseOffer");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);

				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				filterModel.id = -88860;
				filterModel.name = "淘汰原因分析";
				filterModel.QueryItem.Add("report", "kpi?type=rejecttz");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);

				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				filterModel.id = -88861;
				filterModel.name = "简历更新分析";
				filterModel.QueryItem.Add("report", "kpi?type=rycvupdatetz");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);
				
				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				filterModel.id = -88850;
				filterModel.name = "联系人统计";
				filterModel.QueryItem.Add("report", "kpi?type=CustomerConnect");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);

				filterModel = new joborder_filter();
				filterModel.count = 0;
				filterModel.favorite = true;
				// -88855 is the 24th and last entry added for every user.
				filterModel.id = -88855;
				filterModel.name = "查看信息统计";
				filterModel.QueryItem.Add("report", "kpi?type=RYMonitorTZ");
				filterModel.type = "reportmore";
				filterModelList.Add(filterModel);
                //项目信息汇总表
                if (GlobalView.GetSiyiFlagParam() == "1")
                {

                    // Same GetSiyiFlagParam check as the saved-list branch, but called only once
                    // here. When it returns "1", entries 25 and 26 are -88856 and -88857.
                    filterModel = new joborder_filter();
                    filterModel.count = 0;
                    filterModel.favorite = true;
                    filterModel.id = -88856;
                    filterModel.name = "项目信息汇总表";
                    filterModel.QueryItem.Add("report", "kpi?type=AllProjectInfo");
                    filterModel.type = "reportmore";
                    filterModelList.Add(filterModel);

                    filterModel = new joborder_filter();
                    filterModel.count = 0;
                    filterModel.favorite = true;
                    filterModel.id = -88857;
                    filterModel.name = "候选人信息汇总表";
                    filterModel.QueryItem.Add("report", "kpi?type=AllRecommendTable");
                    filterModel.type = "reportmore";
                    filterModelList.Add(filterModel);
                }

				// The three recycle-bin entries are added only when user.UserID is -99. They come
				// after the flag-gated summaries, so for that user with the flag on they are
				// entries 27 to 29.
				if(user.UserID==-99)
				{
				  filterModel = new joborder_filter();
				  filterModel.count=0;
				  filterModel.favorite=true;
				  filterModel.id=-88846;
				  filterModel.name="简历回收站";
				  filterModel.QueryItem.Add("report","kpi?type=CVRecycleBin");
				  filterModel.type="reportmore";
				  filterModelList.Add(filterModel);
				  // Each recycle-bin entry starts from its own new instance, for the same reason
				  // as above.
				  filterModel = new joborder_filter();
				  filterModel.count=0;
				  filterModel.favorite=true;
				  filterModel.id=-88847;
				  filterModel.name="项目回收站";
				  filterModel.QueryItem.Add("report","kpi?type=ProjectRecycleBin");
				  filterModel.type="reportmore";
				  filterModelList.Add(filterModel);
				  filterModel = new joborder_filter();
				  filterModel.count=0;
				  filterModel.favorite=true;
				  filterModel.id=-88848;
				  filterModel.name="客户回收站";
				  filterModel.QueryItem.Add("report","kpi?type=CustomerRecycleBin");
				  filterModel.type="reportmore";
				  filterModelList.Add(filterModel);
				}
                //兼职 项目候选人汇总表
                if (GlobalView.GetPartTimeLTFlagParam() == "1" && user.UserID == -99)
                {
                    // Both the part-time flag and UserID -99 are required, the same rule as in the
                    // saved-list branch. For -99 with this flag off, the default list ends with
                    // the three recycle-bin entries.
                    filterModel = new joborder_filter();
                    filterModel.count = 0;
                    filterModel.favorite = true;
                    filterModel.id = -88859;
                    filterModel.name = "兼职人员业务统计";
                    filterModel.QueryItem.Add("report", "kpi?type=table1parttime");
                    filterModel.type = "reportmore";
                    filterModelList.Add(filterModel);

                    filterModel = new joborder_filter();
                    filterModel.count = 0;
                    filterModel.favorite = true;
                    filterModel.id = -88858;
                    filterModel.name = "兼职人员项目候选人汇总";
                    filterModel.QueryItem.Add("report", "kpi?type=ProjectResumeTableparttime");
                    filterModel.type = "reportmore";
                    filterModelList.Add(filterModel);
                }



            }

            // The list is returned typed as Object, so a caller that needs the entries must cast
            // it back to List<joborder_filter>.
            return filterModelList;

        }
    }
}
