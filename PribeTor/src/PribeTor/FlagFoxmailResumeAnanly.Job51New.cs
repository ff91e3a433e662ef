/*
 * Fills the class's output properties with the fields of one plain-text resume, using known
 * Chinese section headings and field labels as markers. The method first records one position per
 * label in a shared list. Each field's value is then the text between its own label and the
 * nearest recorded position after it, usually with colons removed. Where a label is missing,
 * fallbacks apply: alternative labels, a fixed list of phrases, or helper methods of GetBaseInfo
 * and of the class. The results go into the properties only in the final block, and the method
 * then returns true; if anything throws outside the inner try, it returns false.
 */
using System;


using System.Collections;

using System.Text.RegularExpressions;



namespace PribeTor
{
  public partial class FlagFoxmailResumeAnanly

  {

    /// <summary>
    /// Reads fields from the resume text in getTxt. strA0101 is used only for its part before the
    /// first ASCII parenthesis, which becomes the name when getTxt has no 姓名 label. A true result
    /// means every output property was assigned from this call. A false result means an exception
    /// escaped; if it came before the final block, this call assigned none of the properties.
    /// </summary>
    public  bool FlagFoxmailInfo51JobNew(string getTxt, string getUser, string getSubject, string getDate, string strA0101)
    {
       
        // The outer try turns any exception into a false result. Substring calls below can throw
        // when a computed span is negative or runs past the end of the text.
        try
        {
            // GetBaseInfo provides the label search (GetMatchIndex) and the extractors used when a
            // label is absent, such as getEmail, getBirthForOther and getXueLiWgx2.
            GetBaseInfo getBaseInfo = new GetBaseInfo();
            ClearHtml rm = new ClearHtml();
            // Holds one FlagItem per searched label, pairing a position with the label text. Each
            // field below scans the whole list for the smallest position greater than its own
            // label's position, so any label added here can end another field's value. Entries for
            // labels that were not found carry a negative position, and they never qualify as
            // boundaries because each scan requires a position above the field's own label index.
            ArrayList arrayListFlag = new ArrayList();


            #region 定义关键字
            // Section headings of the resume. They go into the boundary list too, so a field's
            // value stops where the next section begins.
            string strZiWo = "求职意向";
            string strZiWoPingJia = "自我评价";
            string strWorkJingYan = "工作经验";
            string strXiangMuJingYan = "项目经验";
            string strXueLiJingLi = "教育经历";
            string strZhengShu = "证书";
            string strYuYanNengLi = "语言能力";
            string strITJiNeng = "IT技能";
            string strPeiXunJingLi = "培训经历";
            #endregion

            #region 各关键字在文中的位置
            // Each position starts at -1, which the code reads as not found. The checks further
            // down treat a negative value as absent, and most of them also treat 0 as absent
            // because they test with > 0.
            int strZiWo_Index = -1;
            int strZiWoPingJia_Index = -1;
            int strWorkJingYanIndex = -1;
            int strXiangMuJingYanIndex = -1;
            int strXueLiJingLiIndex = -1;
            int strZhengShuIndex = -1;
            int strYuYanNengLiIndex = -1;
            int strITJiNengIndex = -1;
            int strPeiXunJingLiIndex = -1;


            // GetMatchIndex(keyword, text) supplies most positions. Its result is only compared
            // with 0 and with other positions, so a negative result keeps the label out of every
            // boundary scan.
            strZiWo_Index = getBaseInfo.GetMatchIndex(strZiWo, getTxt);
            arrayListFlag.Add(new FlagItem(strZiWo_Index, strZiWo));
            strZiWoPingJia_Index = getBaseInfo.GetMatchIndex(strZiWoPingJia, getTxt);
            arrayListFlag.Add(new FlagItem(strZiWoPingJia_Index, strZiWoPingJia));

            strXiangMuJingYanIndex = getBaseInfo.GetMatchIndex(strXiangMuJingYan, getTxt);
            arrayListFlag.Add(new FlagItem(strXiangMuJingYanIndex, strXiangMuJingYan));
            strXueLiJingLiIndex = getBaseInfo.GetMatchIndex(strXueLiJingLi, getTxt);
            // If 教育经历 is not found, 教育背景 is searched instead. Either way exactly one education
            // entry is added to the list, carrying the label that was actually looked up.
            if (strXueLiJingLiIndex < 0)
            {
                strXueLiJingLi = "教育背景";
                strXueLiJingLiIndex = getBaseInfo.GetMatchIndex(strXueLiJingLi, getTxt);
                arrayListFlag.Add(new FlagItem(strXueLiJingLiIndex, strXueLiJingLi));
            }
            else
            {
                arrayListFlag.Add(new FlagItem(strXueLiJingLiIndex, strXueLiJingLi));
            }
            strZhengShuIndex = getBaseInfo.GetMatchIndex(strZhengShu, getTxt);
            arrayListFlag.Add(new FlagItem(strZhengShuIndex, strZhengShu));
            // Language ability is searched from the education heading onward, so a mention before
            // that heading is skipped. IndexOf with a start index still returns an absolute
            // position, which can be compared with the other entries in the list.
            if (strXueLiJingLiIndex > 0)
            {
                strYuYanNengLiIndex = getTxt.IndexOf(strYuYanNengLi, strXueLiJingLiIndex);
                arrayListFlag.Add(new FlagItem(strYuYanNengLiIndex, strYuYanNengLi));
            }
            else if (strWorkJingYanIndex > 0)
            {
                strYuYanNengLiIndex = getTxt.IndexOf(strYuYanNengLi, strWorkJingYanIndex);
                arrayListFlag.Add(new FlagItem(strYuYanNengLiIndex, strYuYanNengLi));
            }
            else
            {
                // Without a usable earlier heading, the whole text is searched for 语言能力.
                strYuYanNengLiIndex = getBaseInfo.GetMatchIndex(strYuYanNengLi, getTxt);
                arrayListFlag.Add(new FlagItem(strYuYanNengLiIndex, strYuYanNengLi));
            }
            // This takes the last occurrence of IT技能, not the first, so the recorded boundary is
            // the one nearest the end of the text.
            strITJiNengIndex = getTxt.LastIndexOf(strITJiNeng);
            arrayListFlag.Add(new FlagItem(strITJiNengIndex, strITJiNeng));
            strPeiXunJingLiIndex = getBaseInfo.GetMatchIndex(strPeiXunJingLi, getTxt);
            arrayListFlag.Add(new FlagItem(strPeiXunJingLiIndex, strPeiXunJingLi));
            // When 求职意向 was found past position 0, the search for 工作经验 starts there, skipping any
            // earlier occurrence. strWorkJingYanIndex is what the work-experience extraction near
            // the end of the method starts from.
            if (strZiWo_Index > 0)
            {
                strWorkJingYanIndex = getTxt.IndexOf(strWorkJingYan, strZiWo_Index);
                arrayListFlag.Add(new FlagItem(strWorkJingYanIndex, strWorkJingYan));
            }
            else
            {
                strWorkJingYanIndex = getBaseInfo.GetMatchIndex(strWorkJingYan, getTxt);
                arrayListFlag.Add(new FlagItem(strWorkJingYanIndex, strWorkJingYan));
            }
            #endregion

            #region 关键字
            // Labels of the basic-information block. Some repeat a heading (求职意向, 工作经验, 教育经历,
            // 教育背景), and 期望薪水 appears twice, so the list can hold duplicate positions. Duplicates
            // do no harm, because every boundary scan uses a strict greater-than against the
            // field's own position.
            string Jbaseinfo_姓名 = "姓名";
            string Jbaseinfo_姓别 = "性别";
            string Jbaseinfo_居住地 = "居住地";
            string Jbaseinfo_工作年限 = "工作年限";
            string Jbaseinfo_户口 = "户口";
            string Jbaseinfo_年薪 = "目前年薪";
            string Jbaseinfo_地址 = "地址";
            string Jbaseinfo_邮编 = "邮编";
            string Jbaseinfo_家庭电话 = "家庭电话";
            string Jbaseinfo_手机 = "手机";
            string Jbaseinfo_个人主页 = "个人主页";
            string Jbaseinfo_公司电话 = "公司电话";
            string Jbaseinfo_证件类型 = "证件类型";
            string Jbaseinfo_证件号 = "证件号";
            string Jbaseinfo_毕业学校 = "毕业学校";
            string Jbaseinfo_学历 = "学历";
            string Jbaseinfo_联系电话 = "联系电话";
            string Jbaseinfo_工作性质 = "工作类型";
            string Jbaseinfo_教育程度 = "教育程度";
            string Jbaseinfo_期望职位 = "期望职位";
            string Jbaseinfo_期望薪水 = "期望薪水";
            string Jbaseinfo_期望工作地点 = "期望工作地点";
            string Jbaseinfo_期望行业 = "期望行业";
            string Jbaseinfo_职业专长 = "职业专长";
            string Jbaseinfo_电子邮箱 = "电子邮箱";
            string Jbaseinfo_电话 = "电话";
            string Jbaseinfo_求职意向 = "求职意向";
            string Jbaseinfo_到岗所需时间 = "到岗所需时间";
            string Jbaseinfo_出生日期 = "出生日期";
            string Jbaseinfo_工作经验 = "工作经验";
            string Jbaseinfo_政治面貌 = "政治面貌";
            string Jbaseinfo_民族 = "民族";
            string Jbaseinfo_教育背景 = "教育背景";
            string Jbaseinfo_教育经历 = "教育经历";
            string Jbaseinfo_电子邮件 = "电子邮件";
            string Jbaseinfo_特长技能 = "特长技能";
            string Jbaseinfo_希望行业 = "希望行业";
            string Jbaseinfo_目标地点 = "目标地点";
            string Jbaseinfo_期望工资 = "期望工资";
            string Jbaseinfo_目标职能 = "目标职能";
            string Jbaseinfo_期望薪金 = "期望薪金";
            string Jbaseinfo_技术特长 = "技术特长";
            string Jbaseinfo_工作经历 = "工作经历";
            string Jbaseinfo_国籍 = "国籍";
            string Jbaseinfo_婚姻状况 = "婚姻状况";
            string Jbaseinfo_婚否 = "婚否";
            string Jbaseinfo_身高 = "身高";
            string Jbaseinfo_希望职能 = "希望职能";
            string Jbaseinfo_期望薪水2 = "期望薪水";
            string Jbaseinfo_其他信息 = "其他信息";
            #endregion

            #region 关键词位置
            // 姓名 and 性别 use plain IndexOf instead of GetMatchIndex, so a label at the very start
            // of the text reports 0 and a missing one reports -1. The name check below uses >= 0
            // and therefore accepts position 0.
            int Jbaseinfo_姓名Index = getTxt.IndexOf(Jbaseinfo_姓名);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_姓名Index, Jbaseinfo_姓名));
            int Jbaseinfo_姓别Index = getTxt.IndexOf(Jbaseinfo_姓别);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_姓别Index, Jbaseinfo_姓别));
            int Jbaseinfo_居住地Index = getBaseInfo.GetMatchIndex(Jbaseinfo_居住地, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_居住地Index, Jbaseinfo_居住地));
            int Jbaseinfo_工作年限Index = getBaseInfo.GetMatchIndex(Jbaseinfo_工作年限, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_工作年限Index, Jbaseinfo_工作年限));
            int Jbaseinfo_户口Index = getBaseInfo.GetMatchIndex(Jbaseinfo_户口, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_户口Index, Jbaseinfo_户口));
            int Jbaseinfo_年薪Index = getBaseInfo.GetMatchIndex(Jbaseinfo_年薪, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_年薪Index, Jbaseinfo_年薪));
            int Jbaseinfo_地址Index = getBaseInfo.GetMatchIndex(Jbaseinfo_地址, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_地址Index, Jbaseinfo_地址));
            int Jbaseinfo_邮编Index = getBaseInfo.GetMatchIndex(Jbaseinfo_邮编, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_邮编Index, Jbaseinfo_邮编));
            int Jbaseinfo_手机Index = getBaseInfo.GetMatchIndex(Jbaseinfo_手机, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_手机Index, Jbaseinfo_手机));
            int Jbaseinfo_家庭电话Index = getBaseInfo.GetMatchIndex(Jbaseinfo_家庭电话, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_家庭电话Index, Jbaseinfo_家庭电话));
            int Jbaseinfo_个人主页Index = getBaseInfo.GetMatchIndex(Jbaseinfo_个人主页, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_个人主页Index, Jbaseinfo_个人主页));
            int Jbaseinfo_公司电话Index = getBaseInfo.GetMatchIndex(Jbaseinfo_公司电话, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_公司电话Index, Jbaseinfo_公司电话));
            int Jbaseinfo_证件类型Index = getBaseInfo.GetMatchIndex(Jbaseinfo_证件类型, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_证件类型Index, Jbaseinfo_证件类型));
            int Jbaseinfo_证件号Index = getBaseInfo.GetMatchIndex(Jbaseinfo_证件号, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_证件号Index, Jbaseinfo_证件号));
            int Jbaseinfo_毕业学校Index = getBaseInfo.GetMatchIndex(Jbaseinfo_毕业学校, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_毕业学校Index, Jbaseinfo_毕业学校));
            int Jbaseinfo_学历Index = getBaseInfo.GetMatchIndex(Jbaseinfo_学历, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_学历Index, Jbaseinfo_学历));
            int Jbaseinfo_联系电话Index = getBaseInfo.GetMatchIndex(Jbaseinfo_联系电话, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_联系电话Index, Jbaseinfo_联系电话));
            int Jbaseinfo_工作性质Index = getBaseInfo.GetMatchIndex(Jbaseinfo_工作性质, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_工作性质Index, Jbaseinfo_工作性质));
            int Jbaseinfo_教育程度Index = getBaseInfo.GetMatchIndex(Jbaseinfo_教育程度, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_教育程度Index, Jbaseinfo_教育程度));
            int Jbaseinfo_期望职位Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望职位, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望职位Index, Jbaseinfo_期望职位));
            int Jbaseinfo_期望薪水Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望薪水, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望薪水Index, Jbaseinfo_期望薪水));
            int Jbaseinfo_期望工作地点Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望工作地点, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望工作地点Index, Jbaseinfo_期望工作地点));
            int Jbaseinfo_期望行业Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望行业, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望行业Index, Jbaseinfo_期望行业));
            int Jbaseinfo_职业专长Index = getBaseInfo.GetMatchIndex(Jbaseinfo_职业专长, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_职业专长Index, Jbaseinfo_职业专长));
            int Jbaseinfo_电子邮箱Index = getBaseInfo.GetMatchIndex(Jbaseinfo_电子邮箱, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_电子邮箱Index, Jbaseinfo_电子邮箱));
            int Jbaseinfo_电话Index = getBaseInfo.GetMatchIndex(Jbaseinfo_电话, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_电话Index, Jbaseinfo_电话));
            int Jbaseinfo_求职意向Index = getBaseInfo.GetMatchIndex(Jbaseinfo_求职意向, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_求职意向Index, Jbaseinfo_求职意向));
            int Jbaseinfo_到岗所需时间Index = getBaseInfo.GetMatchIndex(Jbaseinfo_到岗所需时间, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_到岗所需时间Index, Jbaseinfo_到岗所需时间));
            int Jbaseinfo_出生日期Index = getBaseInfo.GetMatchIndex(Jbaseinfo_出生日期, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_出生日期Index, Jbaseinfo_出生日期));

            int Jbaseinfo_政治面貌Index = getBaseInfo.GetMatchIndex(Jbaseinfo_政治面貌, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_政治面貌Index, Jbaseinfo_政治面貌));
            int Jbaseinfo_民族Index = getBaseInfo.GetMatchIndex(Jbaseinfo_民族, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_民族Index, Jbaseinfo_民族));
            int Jbaseinfo_教育背景Index = getBaseInfo.GetMatchIndex(Jbaseinfo_教育背景, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_教育背景Index, Jbaseinfo_教育背景));
            int Jbaseinfo_教育经历Index = getBaseInfo.GetMatchIndex(Jbaseinfo_教育经历, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_教育经历Index, Jbaseinfo_教育经历));
            int Jbaseinfo_电子邮件Index = getBaseInfo.GetMatchIndex(Jbaseinfo_电子邮件, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_电子邮件Index, Jbaseinfo_电子邮件));
            int Jbaseinfo_特长技能Index = getBaseInfo.GetMatchIndex(Jbaseinfo_特长技能, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_特长技能Index, Jbaseinfo_特长技能));
            int Jbaseinfo_希望行业Index = getBaseInfo.GetMatchIndex(Jbaseinfo_希望行业, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_希望行业Index, Jbaseinfo_希望行业));
            int Jbaseinfo_目标地点Index = getBaseInfo.GetMatchIndex(Jbaseinfo_目标地点, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_目标地点Index, Jbaseinfo_目标地点));
            int Jbaseinfo_期望工资Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望工资, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望工资Index, Jbaseinfo_期望工资));
            int Jbaseinfo_目标职能Index = getBaseInfo.GetMatchIndex(Jbaseinfo_目标职能, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_目标职能Index, Jbaseinfo_目标职能));
            int Jbaseinfo_期望薪金Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望薪金, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望薪金Index, Jbaseinfo_期望薪金));
            int Jbaseinfo_技术特长Index = getBaseInfo.GetMatchIndex(Jbaseinfo_技术特长, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_技术特长Index, Jbaseinfo_技术特长));
            int Jbaseinfo_工作经历Index = getBaseInfo.GetMatchIndex(Jbaseinfo_工作经历, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_工作经历Index, Jbaseinfo_工作经历));
            int Jbaseinfo_国籍Index = getBaseInfo.GetMatchIndex(Jbaseinfo_国籍, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_国籍Index, Jbaseinfo_国籍));
            int Jbaseinfo_婚姻状况Index = getBaseInfo.GetMatchIndex(Jbaseinfo_婚姻状况, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_婚姻状况Index, Jbaseinfo_婚姻状况));
            int Jbaseinfo_婚否Index = getBaseInfo.GetMatchIndex(Jbaseinfo_婚否, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_婚否Index, Jbaseinfo_婚否));
            int Jbaseinfo_身高Index = getBaseInfo.GetMatchIndex(Jbaseinfo_身高, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_身高Index, Jbaseinfo_身高));
            int Jbaseinfo_希望职能Index = getBaseInfo.GetMatchIndex(Jbaseinfo_希望职能, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_希望职能Index, Jbaseinfo_希望职能));
            int Jbaseinfo_期望薪水2Index = getBaseInfo.GetMatchIndex(Jbaseinfo_期望薪水2, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_期望薪水2Index, Jbaseinfo_期望薪水2));
            int Jbaseinfo_其他信息Index = getBaseInfo.GetMatchIndex(Jbaseinfo_其他信息, getTxt);
            arrayListFlag.Add(new FlagItem(Jbaseinfo_其他信息Index, Jbaseinfo_其他信息));
            // A second entry for 工作经验. It is searched from 求职意向 onward when that exists; otherwise
            // the last occurrence in the text is taken, so a late 工作经验 still acts as a boundary.
            int Jbaseinfo_工作年限经验Index = -1;
            if (Jbaseinfo_求职意向Index > 0)
            {
                Jbaseinfo_工作年限经验Index = getTxt.IndexOf(Jbaseinfo_工作经验, Jbaseinfo_求职意向Index);
                arrayListFlag.Add(new FlagItem(Jbaseinfo_工作年限经验Index, Jbaseinfo_工作经验));
            }
            else
            {
                Jbaseinfo_工作年限经验Index = getTxt.LastIndexOf(Jbaseinfo_工作经验);
                arrayListFlag.Add(new FlagItem(Jbaseinfo_工作年限经验Index, Jbaseinfo_工作经验));
            }




            #endregion

            #region 各项取值
            //性别
            string xb_男 = "男";
            string xb_女 = "女";
            int xingbie_nan = getBaseInfo.GetMatchIndex(xb_男, getTxt);
            int xingbie_nv = getBaseInfo.GetMatchIndex(xb_女, getTxt);
            string Value_jbaseuser_user_sex = "";
            // The sex is whichever of 男 and 女 comes first in the text, each needing a position
            // above 0. For example, 男 at 40 and 女 at 120 gives 男, while no 男 and 女 at 55 gives 女.
            // The honorifics 先生 and 小姐 are tried only when neither character appears. Moving
            // Jbaseinfo_姓别Index here does not change the list entry that was added earlier.
            if (xingbie_nan > 0 && (xingbie_nv <= 0 || xingbie_nan < xingbie_nv))
            {
                Value_jbaseuser_user_sex = xb_男;
                Jbaseinfo_姓别Index = xingbie_nan - Jbaseinfo_姓别.Length;
            }
            else if (xingbie_nv > 0)
            {
                Value_jbaseuser_user_sex = xb_女;
                Jbaseinfo_姓别Index = xingbie_nv - Jbaseinfo_姓别.Length;
            }
            else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
            {
                Value_jbaseuser_user_sex = "男";
            }
            else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
            {
                Value_jbaseuser_user_sex = "女";
            }
            //姓名
            string Value_jbaseuser_user = "";
            // The name is the text between 姓名 and the nearest later label. Because IndexOf was
            // used, a label at position 0 counts here.
            if (Jbaseinfo_姓名Index >= 0)
            {
                // 1000000 is the not-found sentinel: it stays unchanged only when no list entry
                // lies after the label, and it is larger than any real position in a text shorter
                // than that.
                int MinJbaseinfo_Index_After_姓名 = 1000000;
                string MinFlagItem_After_姓名 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_姓名Index && tf.Index < MinJbaseinfo_Index_After_姓名)
                    {
                        MinJbaseinfo_Index_After_姓名 = tf.Index;
                        MinFlagItem_After_姓名 = tf.Value;
                    }
                }

                // Guards the span length. For example, 姓名 at 10 and the next label at 16 give a
                // length of 16 - 10 - 2 = 4, taken from position 12. When no later label exists,
                // the length works out to 1000000 - 10 - 2 = 999988, which no shorter text
                // exceeds, so the name stays empty.
                if (getTxt.Length > MinJbaseinfo_Index_After_姓名 - Jbaseinfo_姓名Index - Jbaseinfo_姓名.Length)
                {
                    Value_jbaseuser_user = getTxt.Substring(Jbaseinfo_姓名Index + Jbaseinfo_姓名.Length, MinJbaseinfo_Index_After_姓名 - Jbaseinfo_姓名Index - Jbaseinfo_姓名.Length).Replace("：", "").Replace(":", "");
                }

                // Unless the next label is 性别, a name longer than 3 characters is cut to its first
                // 3. For example, a span of five characters after the colons are removed keeps
                // only the first three.
                if (Value_jbaseuser_user.Length > 3 && MinFlagItem_After_姓名 != "性别")
                {
                    Value_jbaseuser_user = Value_jbaseuser_user.Substring(0, 3);
                }
                else if (MinFlagItem_After_姓名 == "性别" && Value_jbaseuser_user.Length > 30)
                {
                    // When 性别 follows but the span is over 30 characters, the name is looked for
                    // directly instead. The pattern is 姓名, an optional full-width colon, 2 or 3
                    // characters in the CJK range U+4E00 to U+9FA5, then 性别, an optional colon and
                    // one of 男 or 女.
                    Regex regex = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                    Match match = regex.Match(getTxt);
                    GroupCollection groupCollection = match.Groups;
                    // Group 0 is the whole match, and it is an empty string when nothing matched,
                    // so the name then stays empty.
                    Value_jbaseuser_user = groupCollection[0].Value;
                    if (Value_jbaseuser_user.Trim() != "")
                    {
                        // Keeps only the part before 性别, then drops the 姓名 label and the
                        // full-width colon, leaving the 2 or 3 name characters.
                        Value_jbaseuser_user = Value_jbaseuser_user.Substring(0, Value_jbaseuser_user.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                    }
                }
            }
            else
            {
                // Without a 姓名 label, the name is the part of strA0101 before its first ASCII (. A
                // parenthesis at position 0, or none at all, leaves the name empty; a full-width
                // parenthesis is not recognised.
                int kuohaoindex = strA0101.IndexOf("(");
                if (kuohaoindex > 0)
                {
                    Value_jbaseuser_user = strA0101.Substring(0, kuohaoindex);
                }
            }



            //出生日期
            string Value_jbaseuser_user_byear = "";
            // The birth date uses the same nearest-later-label span. This check requires a
            // position above 0, so a label at the very start is handed to getBirthForOther
            // instead.
            if (Jbaseinfo_出生日期Index > 0)
            {
                int MinJbaseinfo_Index_After_出生日期 = 1000000;
                string MinFlagItem_After_工作年限 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_出生日期Index && tf.Index < MinJbaseinfo_Index_After_出生日期)
                    {
                        MinJbaseinfo_Index_After_出生日期 = tf.Index;
                        MinFlagItem_After_工作年限 = tf.Value;
                    }
                }

                if (getTxt.Length > MinJbaseinfo_Index_After_出生日期 - Jbaseinfo_出生日期Index - Jbaseinfo_出生日期.Length)
                {
                    Value_jbaseuser_user_byear = getTxt
                        .Substring(Jbaseinfo_出生日期Index + Jbaseinfo_出生日期.Length, MinJbaseinfo_Index_After_出生日期 - Jbaseinfo_出生日期Index - Jbaseinfo_出生日期.Length).Replace("：", "")
                        .Replace(":", "");
                }
            }
            else
            {
                Value_jbaseuser_user_byear = getBaseInfo.getBirthForOther(getTxt);
            }



            // A birth value over 20 characters is cut to 10. The output block later cuts anything
            // over 15 characters to 12, so a value of 16 to 20 characters ends up 12 long.
            if (Value_jbaseuser_user_byear.Length > 20)
            {
                Value_jbaseuser_user_byear = Value_jbaseuser_user_byear.Substring(0, 10);
            }
            //邮箱
            string Value_jbaseuser_user_email = "";
            // When 姓名 was found past position 0, the email is looked for only from that label to
            // the end of the text; otherwise the whole text is searched.
            if (Jbaseinfo_姓名Index > 0)
            {
                Value_jbaseuser_user_email = getBaseInfo.getEmail(getTxt.Substring(Jbaseinfo_姓名Index, getTxt.Length - Jbaseinfo_姓名Index));
            }
            else
            {
                 Value_jbaseuser_user_email = getBaseInfo.getEmail(getTxt);
            }


            if (Value_jbaseuser_user_email != "")
            {
                Value_jbaseuser_user_email = Value_jbaseuser_user_email.ToLower();
                if (Value_jbaseuser_user_email.IndexOf("电子邮件") >= 0)
                {
                    int Emailindex = Value_jbaseuser_user_email.IndexOf("电子邮件");
                    Value_jbaseuser_user_email = Value_jbaseuser_user_email.Substring(Emailindex + 4, Value_jbaseuser_user_email.Length - Emailindex - 4);
                }
                else if (Value_jbaseuser_user_email.IndexOf("email") >= 0)
                {
                    int Emailindex = Value_jbaseuser_user_email.IndexOf("email");
                    Value_jbaseuser_user_email = Value_jbaseuser_user_email.Substring(Emailindex + 5, Value_jbaseuser_user_email.Length - Emailindex - 5);
                }
                else if (Value_jbaseuser_user_email.IndexOf("e-mail") >= 0)
                {
                    int Emailindex = Value_jbaseuser_user_email.IndexOf("e-mail");
                    Value_jbaseuser_user_email = Value_jbaseuser_user_email.Substring(Emailindex + 6, Value_jbaseuser_user_email.Length - Emailindex - 6);
                }
            }
            // The residence is the span after 居住地.
            string Value_jbaseuser_user_cym = "";
            if (Jbaseinfo_居住地Index > 0)
            {
                int MinJbaseinfo_Index_After_居住地 = 1000000;
                string MinFlagItem_After_居住地 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    // 地址 is not allowed to end this span. In a 居住地址 label, 地址 starts two
                    // characters after 居住地, inside the label itself. That would give a length of 2
                    // - 3 = -1, and Substring would throw.
                    if (tf.Index > Jbaseinfo_居住地Index && tf.Index < MinJbaseinfo_Index_After_居住地 && tf.Value != "地址")
                    {
                        MinJbaseinfo_Index_After_居住地 = tf.Index;
                        MinFlagItem_After_居住地 = tf.Value;
                    }
                }
                if (getTxt.Length > MinJbaseinfo_Index_After_居住地 - Jbaseinfo_居住地Index - Jbaseinfo_居住地.Length)
                {
                    Value_jbaseuser_user_cym = getTxt.Substring(Jbaseinfo_居住地Index + Jbaseinfo_居住地.Length, MinJbaseinfo_Index_After_居住地 - Jbaseinfo_居住地Index - Jbaseinfo_居住地.Length).Replace("：", "").Replace(":", "");
                }
            }

            //工作年限
            string Value_jbaseinfo_user_years = "";
            // The value was just set to empty, so only the index check decides here. An empty
            // result leads to the phrase list below.
            if (Value_jbaseinfo_user_years.Trim() == "" && Jbaseinfo_工作年限Index > 0)
            {
                int MinJbaseinfo_Index_After_工作年限 = 1000000;
                string MinFlagItem_After_工作年限 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_工作年限Index && tf.Index < MinJbaseinfo_Index_After_工作年限)
                    {
                        MinJbaseinfo_Index_After_工作年限 = tf.Index;
                        MinFlagItem_After_工作年限 = tf.Value;
                    }
                }
                // Here the sentinel is tested directly: with no later label the value stays empty,
                // and it does not run to the end of the text.
                if (MinJbaseinfo_Index_After_工作年限 != 1000000)
                {
                    Value_jbaseinfo_user_years = getTxt.Substring(Jbaseinfo_工作年限Index + Jbaseinfo_工作年限.Length, MinJbaseinfo_Index_After_工作年限 - Jbaseinfo_工作年限Index - Jbaseinfo_工作年限.Length).Replace("：", "").Replace(":", "");
                }
            }
            // The phrases are tried in array order and the first one found wins. Longer phrases
            // are listed before the shorter ones they contain (一年以上 and 一年半 before 一年, 五年以上 before
            // 五年), so 一年半 is not reported as 一年.
            if (Value_jbaseinfo_user_years.Trim() == "")
            {

                string Value_jbaseinfo_user_years_1 = "在读学生";
                string Value_jbaseinfo_user_years_2 = "应届毕业生";
                string Value_jbaseinfo_user_years_3 = "一年以上";
                string Value_jbaseinfo_user_years_4 = "二年以上";
                string Value_jbaseinfo_user_years_5 = "三年以上";
                string Value_jbaseinfo_user_years_6 = "五年以上";
                string Value_jbaseinfo_user_years_7 = "八年以上";
                string Value_jbaseinfo_user_years_8 = "十年以上";
                string Value_jbaseinfo_user_years_9 = "一年半";
                string Value_jbaseinfo_user_years_10 = "一年";
                string Value_jbaseinfo_user_years_11 = "二年半";
                string Value_jbaseinfo_user_years_12 = "二年";
                string Value_jbaseinfo_user_years_13 = "三年半";
                string Value_jbaseinfo_user_years_14 = "三年";
                string Value_jbaseinfo_user_years_15 = "四年半";
                string Value_jbaseinfo_user_years_16 = "四年";
                string Value_jbaseinfo_user_years_17 = "五年半";
                string Value_jbaseinfo_user_years_18 = "五年";
                string Value_jbaseinfo_user_years_19 = "半年";
                string Value_jbaseinfo_user_years_20 = "1年以上";
                string Value_jbaseinfo_user_years_21 = "2年以上";
                string Value_jbaseinfo_user_years_22 = "3年以上";
                string[] arrValue_jbaseinfo_user_years = { Value_jbaseinfo_user_years_1, Value_jbaseinfo_user_years_2, Value_jbaseinfo_user_years_3, Value_jbaseinfo_user_years_4, Value_jbaseinfo_user_years_5, Value_jbaseinfo_user_years_6, Value_jbaseinfo_user_years_7, Value_jbaseinfo_user_years_8, Value_jbaseinfo_user_years_9, Value_jbaseinfo_user_years_10, Value_jbaseinfo_user_years_11, Value_jbaseinfo_user_years_12, Value_jbaseinfo_user_years_13, Value_jbaseinfo_user_years_14, Value_jbaseinfo_user_years_15, Value_jbaseinfo_user_years_16, Value_jbaseinfo_user_years_17, Value_jbaseinfo_user_years_18, Value_jbaseinfo_user_years_19, Value_jbaseinfo_user_years_20, Value_jbaseinfo_user_years_21, Value_jbaseinfo_user_years_22 };
                for (int i = 0; i < arrValue_jbaseinfo_user_years.Length; i++)
                {
                    // A phrase counts only at a position above 0, so one at the very start of the
                    // text is skipped.
                    if (getBaseInfo.GetMatchIndex(arrValue_jbaseinfo_user_years[i].ToString(), getTxt) > 0)
                    {
                        Value_jbaseinfo_user_years = arrValue_jbaseinfo_user_years[i].Trim().ToString();
                        break;
                    }
                }
            }
            if (Value_jbaseinfo_user_years.Trim() == "")
            {
                // The last resort for years of work is the class's GetnianxianJob, run over the
                // whole text.
                Value_jbaseinfo_user_years = GetnianxianJob(getTxt);
            }

            //年薪
            string Value_jbaseinfo_user_annualincome = "";
            if (Jbaseinfo_年薪Index > 0)
            {
                int MinJbaseinfo_Index_After_年薪 = 1000000;
                string MinFlagItem_After_年薪 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_年薪Index && tf.Index < MinJbaseinfo_Index_After_年薪)
                    {
                        MinJbaseinfo_Index_After_年薪 = tf.Index;
                        MinFlagItem_After_年薪 = tf.Value;
                    }
                }
                // This is the same span-length test written the other way round. With the sentinel
                // still in place, it is false for any text shorter than about 1000000 characters,
                // so the annual income stays empty.
                if (MinJbaseinfo_Index_After_年薪 - Jbaseinfo_年薪Index - Jbaseinfo_年薪.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_annualincome = getTxt.Substring(Jbaseinfo_年薪Index + Jbaseinfo_年薪.Length, MinJbaseinfo_Index_After_年薪 - Jbaseinfo_年薪Index - Jbaseinfo_年薪.Length).Replace("：", "").Replace(":", "");
                }
            }
            //学历
            string Value_jbaseinfo_user_semester = "";
            // 教育背景 takes precedence over 教育经历; the second is used only when the first is absent or
            // at position 0.
            if (Jbaseinfo_教育背景Index > 0)
            {
                int MinJbaseinfo_Index_After_教育背景 = 1000000;
                string MinFlagItem_After_教育背景 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_教育背景Index && tf.Index < MinJbaseinfo_Index_After_教育背景 && tf.Value != "专业" && tf.Value != "毕业院校")
                    {
                        MinJbaseinfo_Index_After_教育背景 = tf.Index;
                        MinFlagItem_After_教育背景 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_教育背景 - Jbaseinfo_教育背景Index - Jbaseinfo_教育背景.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_semester = getTxt.Substring(Jbaseinfo_教育背景Index + Jbaseinfo_教育背景.Length, MinJbaseinfo_Index_After_教育背景 - Jbaseinfo_教育背景Index - Jbaseinfo_教育背景.Length).Replace("：", "").Replace(":", "");
                }
                else if (MinJbaseinfo_Index_After_教育背景 == 1000000)
                {
                    Value_jbaseinfo_user_semester = getTxt.Substring(Jbaseinfo_教育背景Index + Jbaseinfo_教育背景.Length, getTxt.Length - Jbaseinfo_教育背景Index - Jbaseinfo_教育背景.Length).Replace("'", "''");
                    if (Value_jbaseinfo_user_semester.Length > 400)
                    {
                        Value_jbaseinfo_user_semester = Value_jbaseinfo_user_semester.Substring(0, 400);
                    }
                }
            }
            else if (Jbaseinfo_教育经历Index > 0)
            {
                int MinJbaseinfo_Index_After_教育经历 = 1000000;
                string MinFlagItem_After_教育经历 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_教育经历Index && tf.Index < MinJbaseinfo_Index_After_教育经历 && tf.Value != "专业")
                    {
                        MinJbaseinfo_Index_After_教育经历 = tf.Index;
                        MinFlagItem_After_教育经历 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_教育经历 - Jbaseinfo_教育经历Index - Jbaseinfo_教育经历.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_semester = getTxt.Substring(Jbaseinfo_教育经历Index + Jbaseinfo_教育经历.Length, MinJbaseinfo_Index_After_教育经历 - Jbaseinfo_教育经历Index - Jbaseinfo_教育经历.Length).Replace("：", "").Replace(":", "");
                }
                else if (MinJbaseinfo_Index_After_教育经历 == 1000000)
                {
                    Value_jbaseinfo_user_semester = getTxt.Substring(Jbaseinfo_教育经历Index + Jbaseinfo_教育经历.Length, getTxt.Length - Jbaseinfo_教育经历Index - Jbaseinfo_教育经历.Length).Replace("'", "''");
                    if (Value_jbaseinfo_user_semester.Length > 400)
                    {
                        Value_jbaseinfo_user_semester = Value_jbaseinfo_user_semester.Substring(0, 400);
                    }
                }
            }
            // Doubling single quotes is the form SQL string literals use for an embedded quote.
            // Here it is applied to whichever branch produced the text.
            Value_jbaseinfo_user_semester = Value_jbaseinfo_user_semester.Replace("'", "''");
            string Value_jbaseinfo_user_xueli = "";
            if (Value_jbaseinfo_user_semester.Trim() != "")
            {
                // The education level comes from the education section when one was extracted. It
                // is computed again from the whole text when the result is empty or 未填写.
                Value_jbaseinfo_user_xueli = getBaseInfo.getXueLiWgx2(Value_jbaseinfo_user_semester);
            }
            if (Value_jbaseinfo_user_xueli == "" || Value_jbaseinfo_user_xueli == "未填写")
            {
                Value_jbaseinfo_user_xueli = getBaseInfo.getXueLiWgx2(getTxt);
            }

            //移动电话
            string Value_jbaseinfo_user_mobilephone = "";
            string Value_jbaseinfo_user_telephone = "";
            // The current local time, formatted yyyy-MM-dd HH:mm:ss, is kept in
            // Value_jbaseinfo_user_uptime and assigned to Pworkphone51job at the end.
            DateTime time = DateTime.Now;
            string Value_jbaseinfo_user_uptime = time.ToString("yyyy-MM-dd HH:mm:ss");
            // The mobile number is the span after 手机. When no label follows, the rest of the text
            // is taken.
            if (Jbaseinfo_手机Index > 0)
            {
                int MinJbaseinfo_Index_After_手机 = 1000000;
                string MinFlagItem_After_手机 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    // Entries labelled 电话 are not boundaries for this span.
                    if (tf.Index > Jbaseinfo_手机Index && tf.Index < MinJbaseinfo_Index_After_手机 && tf.Value != "电话")
                    {
                        MinJbaseinfo_Index_After_手机 = tf.Index;
                        MinFlagItem_After_手机 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_手机 - Jbaseinfo_手机Index - Jbaseinfo_手机.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_手机Index + Jbaseinfo_手机.Length, MinJbaseinfo_Index_After_手机 - Jbaseinfo_手机Index - Jbaseinfo_手机.Length).Replace("：", "").Replace(":", "");
                }
                else if (MinJbaseinfo_Index_After_手机 == 1000000)
                {
                    Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_手机Index + Jbaseinfo_手机.Length, getTxt.Length - Jbaseinfo_手机Index - Jbaseinfo_手机.Length).Replace("：", "").Replace(":", "");
                }
            }
            #region 家庭电话
            // The home phone follows the same pattern as the mobile number and fills
            // Value_jbaseinfo_user_telephone.
            if (Jbaseinfo_家庭电话Index > 0)
            {
                int MinJbaseinfo_Index_After_家庭电话 = 1000000;
                string MinFlagItem_After_家庭电话 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    // 电话 is excluded because in 家庭电话 it starts two characters after the label
                    // start, inside the label, which would give 2 - 4 = -2 as a Substring length.
                    if (tf.Index > Jbaseinfo_家庭电话Index && tf.Index < MinJbaseinfo_Index_After_家庭电话 && tf.Value != "电话")
                    {
                        MinJbaseinfo_Index_After_家庭电话 = tf.Index;
                        MinFlagItem_After_家庭电话 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_家庭电话 - Jbaseinfo_家庭电话Index - Jbaseinfo_家庭电话.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_telephone = getTxt.Substring(Jbaseinfo_家庭电话Index + Jbaseinfo_家庭电话.Length, MinJbaseinfo_Index_After_家庭电话 - Jbaseinfo_家庭电话Index - Jbaseinfo_家庭电话.Length).Replace("：", "").Replace(":", "");
                }
                else if (MinJbaseinfo_Index_After_家庭电话 == 1000000)
                {
                    Value_jbaseinfo_user_telephone = getTxt.Substring(Jbaseinfo_家庭电话Index + Jbaseinfo_家庭电话.Length, getTxt.Length - Jbaseinfo_家庭电话Index - Jbaseinfo_家庭电话.Length).Replace("：", "").Replace(":", "");
                }
            }

            // Generic phone labels are used only when all three specific labels report exactly -1.
            // 联系电话 is preferred over a bare 电话.
            if (Jbaseinfo_手机Index == -1 && Jbaseinfo_家庭电话Index == -1 && Jbaseinfo_公司电话Index == -1)
            {
                if (Jbaseinfo_联系电话Index > 0)
                {
                    int MinJbaseinfo_Index_After_电话 = 1000000;
                    string MinFlagItem_After_电话 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        // 电话 is skipped as a boundary for the same reason as above: it sits inside
                        // the 联系电话 label.
                        if (tf.Index > Jbaseinfo_联系电话Index && tf.Index < MinJbaseinfo_Index_After_电话 && tf.Value != Jbaseinfo_电话)
                        {
                            MinJbaseinfo_Index_After_电话 = tf.Index;
                            MinFlagItem_After_电话 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_电话 == 1000000 || MinJbaseinfo_Index_After_电话 - Jbaseinfo_联系电话Index - Jbaseinfo_联系电话.Length > getTxt.Length)
                    {
                        // With no following label, up to 11 characters are taken, the length of
                        // a mainland mobile number. If fewer than 11 characters remain, the rest
                        // of the text is taken.
                        Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_联系电话Index + Jbaseinfo_联系电话.Length, Math.Min(11, getTxt.Length - Jbaseinfo_联系电话Index - Jbaseinfo_联系电话.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_联系电话Index + Jbaseinfo_联系电话.Length, MinJbaseinfo_Index_After_电话 - Jbaseinfo_联系电话Index - Jbaseinfo_联系电话.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Jbaseinfo_电话Index > 0)
                {
                    // The bare 电话 label is used here. It takes up to 11 characters when no label
                    // follows, or the span up to the next label otherwise.
                    int MinJbaseinfo_Index_After_电话 = 1000000;
                    string MinFlagItem_After_电话 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        if (tf.Index > Jbaseinfo_电话Index && tf.Index < MinJbaseinfo_Index_After_电话)
                        {
                            MinJbaseinfo_Index_After_电话 = tf.Index;
                            MinFlagItem_After_电话 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_电话 == 1000000 || MinJbaseinfo_Index_After_电话 - Jbaseinfo_电话Index - Jbaseinfo_电话.Length > getTxt.Length)
                    {
                        Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_电话Index + Jbaseinfo_电话.Length, Math.Min(11, getTxt.Length - Jbaseinfo_电话Index - Jbaseinfo_电话.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Value_jbaseinfo_user_mobilephone = getTxt.Substring(Jbaseinfo_电话Index + Jbaseinfo_电话.Length, MinJbaseinfo_Index_After_电话 - Jbaseinfo_电话Index - Jbaseinfo_电话.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // If both generic labels give nothing, the class's Getphone51job searches the
                // whole text.
                if (Value_jbaseinfo_user_mobilephone.Trim() == "")
                {
                    Value_jbaseinfo_user_mobilephone = Getphone51job(getTxt);
                }
            }
            #endregion
            // Removes every character above U+00FF and every ASCII letter, keeping digits and
            // punctuation. For example, 12345 followed by a space and 手机 becomes 12345 with a
            // trailing space. The pattern can also match the empty string, and those empty matches
            // are replaced with nothing.
            Value_jbaseinfo_user_mobilephone = System.Text.RegularExpressions.Regex.Replace(Value_jbaseinfo_user_mobilephone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
            // A number longer than 20 characters is cut to 18. This is why the later check for
            // lengths over 20 no longer applies to it.
            if (Value_jbaseinfo_user_mobilephone.Length > 20)
            {
                Value_jbaseinfo_user_mobilephone = Value_jbaseinfo_user_mobilephone.Substring(0, 18);
            }
            //户口
            string Value_jbaseinfo_user_hukou = "";
            // The hukou value is the span up to the next label. It stays empty when no label
            // follows, and a value over 50 characters is cut to 3.
            if (Jbaseinfo_户口Index > 0)
            {
                int MinJbaseinfo_Index_After_户口 = 1000000;
                string MinFlagItem_After_户口 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_户口Index && tf.Index < MinJbaseinfo_Index_After_户口)
                    {
                        MinJbaseinfo_Index_After_户口 = tf.Index;
                        MinFlagItem_After_户口 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_户口 != 1000000)
                {
                    Value_jbaseinfo_user_hukou = getTxt.Substring(Jbaseinfo_户口Index + Jbaseinfo_户口.Length, MinJbaseinfo_Index_After_户口 - Jbaseinfo_户口Index - Jbaseinfo_户口.Length).Replace("：", "").Replace(":", "");
                }
                if (Value_jbaseinfo_user_hukou.Length > 50)
                {
                    Value_jbaseinfo_user_hukou = Value_jbaseinfo_user_hukou.Substring(0, 3);
                }
            }
            //姓名拼音代码
            string Value_jbaseinfo_user_pinyinname = "";
            string Value_jbaseinfo_user_workingyears = "";
            // When 目标职能 is absent, 寻求职位 supplies the position. That label is not added to the
            // boundary list. Both labels are four characters long, so the offset
            // Jbaseinfo_目标职能.Length used below is correct for either one.
            if (Jbaseinfo_目标职能Index < 0)
            {
                Jbaseinfo_目标职能Index = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
            }
            string Value_jbaseinfo_user_qwexpectsalary = "";
            string Value_jbaseinfo_user_qwjoblb = "";
            string Value_jbaseinfo_user_qwzhineng = "";
            string Value_jbaseinfo_user_qwjobarea = "";
            string Value_jbaseinfo_user_workexpview = "";
            string Value_jbaseinfo_ext_user_bz1 = "";
            // The expected industry comes from 希望行业 here. Further down, 期望行业 is used only when
            // 希望行业 is missing.
            if (Jbaseinfo_希望行业Index > 0)
            {
                int MinJbaseinfo_Index_After_希望行业 = 1000000;
                string MinFlagItem_After_希望行业 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_希望行业Index && tf.Index < MinJbaseinfo_Index_After_希望行业)
                    {
                        MinJbaseinfo_Index_After_希望行业 = tf.Index;
                        MinFlagItem_After_希望行业 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_希望行业 != 1000000)
                {
                    Value_jbaseinfo_user_qwjoblb = getTxt.Substring(Jbaseinfo_希望行业Index + Jbaseinfo_希望行业.Length, MinJbaseinfo_Index_After_希望行业 - Jbaseinfo_希望行业Index - Jbaseinfo_希望行业.Length).Replace("：", "").Replace(":", "");
                }
            }

            // The target location comes from 目标地点. 期望工作地点 is the fallback further down.
            if (Jbaseinfo_目标地点Index > 0)
            {
                int MinJbaseinfo_Index_After_目标地点 = 1000000;
                string MinFlagItem_After_目标地点 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_目标地点Index && tf.Index < MinJbaseinfo_Index_After_目标地点)
                    {
                        MinJbaseinfo_Index_After_目标地点 = tf.Index;
                        MinFlagItem_After_目标地点 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_目标地点 != 1000000)
                {
                    Value_jbaseinfo_user_qwjobarea = getTxt.Substring(Jbaseinfo_目标地点Index + Jbaseinfo_目标地点.Length, MinJbaseinfo_Index_After_目标地点 - Jbaseinfo_目标地点Index - Jbaseinfo_目标地点.Length).Replace("：", "").Replace(":", "");
                }
            }

            // The expected salary comes from 期望工资 first. When that is missing, the second 期望薪水
            // entry is used and the value is limited to 20 characters.
            if (Jbaseinfo_期望工资Index > 0)
            {
                int MinJbaseinfo_Index_After_期望工资 = 1000000;
                string MinFlagItem_After_期望工资 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_期望工资Index && tf.Index < MinJbaseinfo_Index_After_期望工资)
                    {
                        MinJbaseinfo_Index_After_期望工资 = tf.Index;
                        MinFlagItem_After_期望工资 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_期望工资 != 1000000)
                {
                    Value_jbaseinfo_user_qwexpectsalary = getTxt.Substring(Jbaseinfo_期望工资Index + Jbaseinfo_期望工资.Length, MinJbaseinfo_Index_After_期望工资 - Jbaseinfo_期望工资Index - Jbaseinfo_期望工资.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (Jbaseinfo_期望薪水2Index > 0)
            {
                int MinJbaseinfo_Index_After_期望薪水 = 1000000;
                string MinFlagItem_After_期望薪水 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_期望薪水2Index && tf.Index < MinJbaseinfo_Index_After_期望薪水)
                    {
                        MinJbaseinfo_Index_After_期望薪水 = tf.Index;
                        MinFlagItem_After_期望薪水 = tf.Value;
                    }
                }
                if (getTxt.Length > MinJbaseinfo_Index_After_期望薪水 - Jbaseinfo_期望薪水2Index - Jbaseinfo_期望薪水2.Length)
                {
                    // For example, 期望薪水 at 100 and the next label at 140 give a span of 140 - 100
                    // - 4 = 36. That is over 20, so only the 20 characters from position 104 are
                    // taken.
                    if (MinJbaseinfo_Index_After_期望薪水 - Jbaseinfo_期望薪水2Index - Jbaseinfo_期望薪水2.Length > 20)
                    {
                        Value_jbaseinfo_user_qwexpectsalary = getTxt.Substring(Jbaseinfo_期望薪水2Index + Jbaseinfo_期望薪水2.Length, 20).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        Value_jbaseinfo_user_qwexpectsalary = getTxt.Substring(Jbaseinfo_期望薪水2Index + Jbaseinfo_期望薪水2.Length, MinJbaseinfo_Index_After_期望薪水 - Jbaseinfo_期望薪水2Index - Jbaseinfo_期望薪水2.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }

            // The desired function uses 目标职能, or 寻求职位 in its place. When no label follows, the
            // sentinel makes the length test false and the value stays empty.
            if (Jbaseinfo_目标职能Index > 0)
            {
                int MinJbaseinfo_Index_After_期望职位 = 1000000;
                string MinFlagItem_After_期望职位 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_目标职能Index && tf.Index < MinJbaseinfo_Index_After_期望职位)
                    {
                        MinJbaseinfo_Index_After_期望职位 = tf.Index;
                        MinFlagItem_After_期望职位 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_目标职能Index - Jbaseinfo_目标职能.Length < getTxt.Length)
                {
                    Value_jbaseinfo_user_qwzhineng = getTxt.Substring(Jbaseinfo_目标职能Index + Jbaseinfo_目标职能.Length, MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_目标职能Index - Jbaseinfo_目标职能.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (Jbaseinfo_希望行业Index < 0 && Jbaseinfo_期望行业Index > 0)
            {
                int MinJbaseinfo_Index_After_期望职位 = 1000000;
                string MinFlagItem_After_期望职位 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_期望行业Index && tf.Index < MinJbaseinfo_Index_After_期望职位)
                    {
                        MinJbaseinfo_Index_After_期望职位 = tf.Index;
                        MinFlagItem_After_期望职位 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_期望职位 != 1000000)
                {
                    Value_jbaseinfo_user_qwjoblb = getTxt.Substring(Jbaseinfo_期望行业Index + Jbaseinfo_期望行业.Length, MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望行业Index - Jbaseinfo_期望行业.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (Jbaseinfo_目标地点Index < 0 && Jbaseinfo_期望工作地点Index > 0)
            {
                int MinJbaseinfo_Index_After_期望职位 = 1000000;
                string MinFlagItem_After_期望职位 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_期望工作地点Index && tf.Index < MinJbaseinfo_Index_After_期望职位)
                    {
                        MinJbaseinfo_Index_After_期望职位 = tf.Index;
                        MinFlagItem_After_期望职位 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_期望职位 != 1000000)
                {
                    Value_jbaseinfo_user_qwjobarea = getTxt.Substring(Jbaseinfo_期望工作地点Index + Jbaseinfo_期望工作地点.Length, MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望工作地点Index - Jbaseinfo_期望工作地点.Length).Replace("：", "").Replace(":", "");
                }
            }
            // When 期望工资 is absent, this block runs after the 期望薪水2 branch above. 期望薪水 has the same
            // text and position, so its full span, with no 20-character limit, replaces that
            // value. The final cap in the output block still applies.
            if (Jbaseinfo_期望工资Index < 0)
            {
                if (Jbaseinfo_期望薪水Index > 0)
                {
                    int MinJbaseinfo_Index_After_期望职位 = 1000000;
                    string MinFlagItem_After_期望职位 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        if (tf.Index > Jbaseinfo_期望薪水Index && tf.Index < MinJbaseinfo_Index_After_期望职位)
                        {
                            MinJbaseinfo_Index_After_期望职位 = tf.Index;
                            MinFlagItem_After_期望职位 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望薪水Index - Jbaseinfo_期望薪水.Length < getTxt.Length)
                    {
                        Value_jbaseinfo_user_qwexpectsalary = getTxt.Substring(Jbaseinfo_期望薪水Index + Jbaseinfo_期望薪水.Length, MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望薪水Index - Jbaseinfo_期望薪水.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (Jbaseinfo_期望薪金Index > 0)
                {
                    int MinJbaseinfo_Index_After_期望职位 = 1000000;
                    string MinFlagItem_After_期望职位 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        if (tf.Index > Jbaseinfo_期望薪金Index && tf.Index < MinJbaseinfo_Index_After_期望职位)
                        {
                            MinJbaseinfo_Index_After_期望职位 = tf.Index;
                            MinFlagItem_After_期望职位 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望薪金Index - Jbaseinfo_期望薪金.Length < getTxt.Length)
                    {
                        Value_jbaseinfo_user_qwexpectsalary = getTxt.Substring(Jbaseinfo_期望薪金Index + Jbaseinfo_期望薪金.Length, MinJbaseinfo_Index_After_期望职位 - Jbaseinfo_期望薪金Index - Jbaseinfo_期望薪金.Length).Replace("：", "").Replace(":", "");
                    }
                }

            }
            // 期望职位 supplies the desired function only when neither 目标职能 nor 寻求职位 was found.
            if (Jbaseinfo_目标职能Index < 0 && Jbaseinfo_期望职位Index > 0)
            {
                int MinJbaseinfo_Index_After_目标职能 = 1000000;
                string MinFlagItem_After_目标职能 = "";
                foreach (FlagItem tf in arrayListFlag)
                {
                    if (tf.Index > Jbaseinfo_期望职位Index && tf.Index < MinJbaseinfo_Index_After_目标职能)
                    {
                        MinJbaseinfo_Index_After_目标职能 = tf.Index;
                        MinFlagItem_After_目标职能 = tf.Value;
                    }
                }
                if (MinJbaseinfo_Index_After_目标职能 != 1000000)
                {
                    Value_jbaseinfo_user_qwzhineng = getTxt.Substring(Jbaseinfo_期望职位Index + Jbaseinfo_期望职位.Length, MinJbaseinfo_Index_After_目标职能 - Jbaseinfo_期望职位Index - Jbaseinfo_期望职位.Length).Replace("：", "").Replace(":", "");
                }
            }


            // The inner try keeps a failure in the work-experience or language sections from
            // failing the whole method. Values set before the exception keep their content, the
            // rest stay empty, and the output block still runs.
            try
            {
                // The work-experience section starts at the 工作经验 heading, or at 工作经历 when that
                // heading is absent. It ends at the next label other than 居住地, or runs to the end
                // of the text, capped at 800 characters.
                if (strWorkJingYanIndex > 0)
                {
                    int MinJbaseinfo_Index_After_工作经验 = 1000000;
                    string MinFlagItem_After_工作经验 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        // 居住地 is skipped as a boundary, so a residence label inside the work
                        // history does not cut the section short.
                        if (tf.Index > strWorkJingYanIndex && tf.Index < MinJbaseinfo_Index_After_工作经验 && tf.Value != Jbaseinfo_居住地)
                        {
                            MinJbaseinfo_Index_After_工作经验 = tf.Index;
                            MinFlagItem_After_工作经验 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_工作经验 != 1000000 && MinJbaseinfo_Index_After_工作经验 - strWorkJingYanIndex - strWorkJingYan.Length < getTxt.Length)
                    {
                        Value_jbaseinfo_user_workexpview = getTxt.Substring(strWorkJingYanIndex + strWorkJingYan.Length, MinJbaseinfo_Index_After_工作经验 - strWorkJingYanIndex - strWorkJingYan.Length).Replace("'", "''");
                    }
                    else if (MinJbaseinfo_Index_After_工作经验 == 1000000)
                    {
                        Value_jbaseinfo_user_workexpview = getTxt.Substring(strWorkJingYanIndex + strWorkJingYan.Length, getTxt.Length - strWorkJingYanIndex - strWorkJingYan.Length).Replace("'", "''");
                        if (Value_jbaseinfo_user_workexpview.Length > 800)
                        {
                            Value_jbaseinfo_user_workexpview = Value_jbaseinfo_user_workexpview.Substring(0, 800);
                        }
                    }
                }
                else if (Jbaseinfo_工作经历Index > 0)
                {
                    int MinJbaseinfo_Index_After_工作经历 = 1000000;
                    string MinFlagItem_After_工作经历 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        if (tf.Index > Jbaseinfo_工作经历Index && tf.Index < MinJbaseinfo_Index_After_工作经历 && tf.Value != Jbaseinfo_居住地)
                        {
                            MinJbaseinfo_Index_After_工作经历 = tf.Index;
                            MinFlagItem_After_工作经历 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_工作经历 != 1000000 && MinJbaseinfo_Index_After_工作经历 - Jbaseinfo_工作经历Index - Jbaseinfo_工作经历.Length < getTxt.Length)
                    {
                        Value_jbaseinfo_user_workexpview = getTxt.Substring(Jbaseinfo_工作经历Index + Jbaseinfo_工作经历.Length, MinJbaseinfo_Index_After_工作经历 - Jbaseinfo_工作经历Index - Jbaseinfo_工作经历.Length).Replace("'", "''");
                    }
                    else if (MinJbaseinfo_Index_After_工作经历 == 1000000)
                    {
                        Value_jbaseinfo_user_workexpview = getTxt.Substring(Jbaseinfo_工作经历Index + Jbaseinfo_工作经历.Length, getTxt.Length - Jbaseinfo_工作经历Index - Jbaseinfo_工作经历.Length).Replace("'", "''");
                        if (Value_jbaseinfo_user_workexpview.Length > 800)
                        {
                            Value_jbaseinfo_user_workexpview = Value_jbaseinfo_user_workexpview.Substring(0, 800);
                        }
                    }
                }
                // 附加信息 is added to the list only at this point. It can end the language-ability
                // section that follows, but it cannot affect any field extracted earlier.
                string strFulljbaseinfo = "附加信息";
                int strFulljbaseinfoIndex = getBaseInfo.GetMatchIndex(strFulljbaseinfo, getTxt);
                arrayListFlag.Add(new FlagItem(strFulljbaseinfoIndex, strFulljbaseinfo));
                // The language-ability text is taken the same way as the work experience. When no
                // label follows, it runs to the end of the text and is capped at 100 characters.
                if (strYuYanNengLiIndex > 0)
                {
                    int MinJbaseinfo_Index_After_语言能力 = 1000000;
                    string MinFlagItem_After_语言能力 = "";
                    foreach (FlagItem tf in arrayListFlag)
                    {
                        if (tf.Index > strYuYanNengLiIndex && tf.Index < MinJbaseinfo_Index_After_语言能力 && tf.Value != Jbaseinfo_居住地)
                        {
                            MinJbaseinfo_Index_After_语言能力 = tf.Index;
                            MinFlagItem_After_语言能力 = tf.Value;
                        }
                    }
                    if (MinJbaseinfo_Index_After_语言能力 != 1000000 && MinJbaseinfo_Index_After_语言能力 - strYuYanNengLiIndex - strYuYanNengLi.Length < getTxt.Length)
                    {
                        Value_jbaseinfo_ext_user_bz1 = getTxt.Substring(strYuYanNengLiIndex + strYuYanNengLi.Length, MinJbaseinfo_Index_After_语言能力 - strYuYanNengLiIndex - strYuYanNengLi.Length).Replace("'", "''");
                    }
                    else if (MinJbaseinfo_Index_After_语言能力 == 1000000)
                    {
                        Value_jbaseinfo_ext_user_bz1 = getTxt.Substring(strYuYanNengLiIndex + strYuYanNengLi.Length, getTxt.Length - strYuYanNengLiIndex - strYuYanNengLi.Length).Replace("'", "''");
                        if (Value_jbaseinfo_ext_user_bz1.Length > 100)
                        {
                            Value_jbaseinfo_ext_user_bz1 = Value_jbaseinfo_ext_user_bz1.Substring(0, 100);
                        }
                    }
                }
                // The working-years value is derived from the extracted work-experience text by
                // GetBeginWorkYearForBZ, and it is later assigned to PjobXingzhi.
                if (Value_jbaseinfo_user_workexpview.Trim() != "")
                {
                    Value_jbaseinfo_user_workingyears = getBaseInfo.GetBeginWorkYearForBZ(Value_jbaseinfo_user_workexpview);
                }
            }
            catch (Exception)
            {
            }
            #endregion

            #region 各项取值向页面传递
            // Copies the extracted values into the class properties. Several values get a final
            // length cap first, for example a value over 20 characters is cut to 19.
            PF1 = Value_jbaseinfo_user_semester;
            // Single quotes in the work-experience text are doubled once more here, on top of the
            // doubling done when it was extracted.
            PF2 = Value_jbaseinfo_user_workexpview.Replace("'", "''");
            // PF3 is computed by GetF2 from the whole text, not from any extracted span.
            PF3 = getBaseInfo.GetF2(getTxt);

            Pusernamejob = Value_jbaseuser_user;
            PjobuseSex = Value_jbaseuser_user_sex;
            // A birth value over 15 characters is cut to 12 here, after the earlier cut of
            // anything over 20 down to 10.
            if (Value_jbaseuser_user_byear.Length > 15)
            {
                Value_jbaseuser_user_byear = Value_jbaseuser_user_byear.Substring(0, 12);
            }
            PbirthDay = Value_jbaseuser_user_byear;
            PjuzhuAdd = Value_jbaseuser_user_cym;
            if (Value_jbaseinfo_user_annualincome.Length > 20)
            {
                Value_jbaseinfo_user_annualincome = Value_jbaseinfo_user_annualincome.Substring(0, 19);
            }
            PnianxinJob = Value_jbaseinfo_user_annualincome;
            PbizhongJob = Value_jbaseinfo_user_semester;
            Pemail = Value_jbaseuser_user_email;
            Phomephone51job = Value_jbaseinfo_user_telephone;
            // Pworkphone51job receives the timestamp formatted at the start of the phone section.
            Pworkphone51job = Value_jbaseinfo_user_uptime;
            if (Value_jbaseinfo_user_mobilephone.Length > 20)
            {
                Value_jbaseinfo_user_mobilephone = Value_jbaseinfo_user_mobilephone.Substring(0, 19);
            }
            // The mobile number is at most 20 characters after the earlier trimming. Its single
            // quotes are doubled for SQL-style text.
            Pphone51job = Value_jbaseinfo_user_mobilephone.Replace("'", "''");
            PnianxianJob = Value_jbaseinfo_user_years;
            PhukouAdd = Value_jbaseinfo_user_hukou;
            PnamePYDM = Value_jbaseinfo_user_pinyinname;
            Pxueli = Value_jbaseinfo_user_xueli;
            PjobXingzhi = Value_jbaseinfo_user_workingyears;
            if (Value_jbaseinfo_user_qwjobarea.Length > 100)
            {
                Value_jbaseinfo_user_qwjobarea = Value_jbaseinfo_user_qwjobarea.Substring(0, 99);
            }
            PqiwangWorkAddress = Value_jbaseinfo_user_qwjobarea;
            PqiwangWorkJob = Value_jbaseinfo_user_qwjoblb;
            PqiwangZhineng = Value_jbaseinfo_user_qwzhineng;
            if (Value_jbaseinfo_user_qwexpectsalary.Length > 20)
            {
                Value_jbaseinfo_user_qwexpectsalary = Value_jbaseinfo_user_qwexpectsalary.Substring(0, 19);
            }
            PqiwangGZ = Value_jbaseinfo_user_qwexpectsalary;
            // True is returned only after every property above has been assigned.
            return true;
            #endregion

        }
        catch (Exception)
        {
            // Any exception that escapes the steps above ends up here. The caller can tell from
            // the false result that the properties were not fully written by this call.
            return false;
        }
    }
  }
}
