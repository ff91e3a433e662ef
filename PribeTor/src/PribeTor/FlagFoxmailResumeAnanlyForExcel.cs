/*
 * Pulls a fixed set of resume fields out of a plain-text resume by locating section labels and
 * taking the text between each label and the next one. FlagFoxmailInfo looks up every known
 * label's position in getTxt, then for each field it keeps, it finds the nearest label that starts
 * after that field's label and copies the text in between into the matching public field. Labels
 * that are only looked up, and never extracted, still act as boundaries that end the field before
 * them. Results are kept on the instance, so read the fields after the call returns true.
 */
using System;
using HtmlAgilityPack;
using System.Collections;

namespace PribeTor
{
    /// <summary>
    /// Holds the parsed fields of one resume as public strings. The Chinese-named fields are the
    /// ones FlagFoxmailInfo writes, and every field starts as "" so a label that is not found
    /// leaves an empty value rather than null.
    /// </summary>
    public class FlagFoxmailResumeAnanlyForExcel
    {
        public String Pusernamejob = "";
        //性别
        public String PjobuseSex = "";
        //出生日期
        public String PbirthDay = "";

        //目前居住地
        public String PjuzhuAdd = "";
        //目前年薪
        public String PnianxinJob = "";
        public String PbizhongJob = "";
        //邮箱地址
        public String Pemail = "";
        //家庭电话

        public String Phomephone51job = "";
        //公司电话

        public String Pworkphone51job = "";
        //手机号码
        public String Pphone51job = "";

        //工作年限
        public String PnianxianJob = "";
        public String PhukouAdd = "";
        public String PnamePYDM = "";
        //文化程度
        public String Pxueli = "";
        //工作性质
        public String PjobXingzhi = "";
        //期望工作地点
        public String PqiwangWorkAddress = "";
        //从事行业
        public String PqiwangWorkJob = "";
        public String PqiwangZhineng = "";
        //期望月薪
        public String PqiwangGZ = "";
        public String PF1 = "";
        public String PF2 = "";
        public String PF3 = "";
        public String PA0206 = "";
        public String PA0105 = "";


        /// <summary>
        /// These 21 fields are the outputs of FlagFoxmailInfo, each named after the label whose
        /// text fills it; a field is set only when its label is found at a positive index and a
        /// later label closes it.
        /// </summary>
        public String 姓名 = "";
        public String 性别 = "";
        public String 出生日期 = "";
        public String 目前居住地 = "";
        public String 工作年限 = "";
        public String 户口 = "";
        public String 地址 = "";
        public String 邮编 = "";
        public String 电子邮件 = "";
        public String 语言能力 = "";
        public String 移动电话 = "";
        public String 培训经历 = "";
        public String 所获奖励 = "";
        public String 自我评价 = "";
        public String 教育经历 = "";
        public String 工作经验 = "";
        public String 目标职能 = "";
        public String 期望工资 = "";
        public String 目标地点 = "";
        public String 希望行业 = "";
        public String 工作性质 = "";

        /// <summary>
        /// Returns true once all field blocks have run, and false if any step throws; fields
        /// assigned before the exception keep their new values. Only getTxt is read when locating
        /// and slicing text, so it must be the resume as plain text, not markup.
        /// </summary>
        public bool FlagFoxmailInfo(string sourceHtml, string getTxt, string getUser)
        {
            // Every step sits in one try, so any exception ends the whole parse with false; it
            // cannot skip just one field.
            try
            {
                #region  flagfoxmail231分条解析
                // getBaseInfo supplies GetMatchIndex, whose result is used as a start position in
                // getTxt: a label's text is assumed to begin at that index.
                PribeTor.GetBaseInfo getBaseInfo = new GetBaseInfo();
                PribeTor.ClearHtml clearHtml = new ClearHtml();
                // Collects one FlagItem per label, pairing its position with its label text; every
                // field block scans this list to find where the field ends.
                System.Collections.ArrayList flag = new ArrayList();

                // Each label is kept as a local string for two reasons: its text is what gets
                // searched for, and its Length is the offset skipped to reach the value.
                string 更新日期 = "更新日期";
                string 个人基本信息 = "个人基本信息";

                // These locals share names with the instance fields, so inside this method a bare
                // name means the label text and this.Name means the output field; keep the this.
                // prefix on assignments or the result will be lost.
                string 姓名 = "姓名";
                string 性别 = "性别";
                string 出生日期 = "出生日期";
                string 目前居住地 = "目前居住地";
                
                string 工作年限 = "工作年限";
                string 户口 = "户口";
                string 目前年薪 = "目前年薪";
                string 地址 = "地址";
                string 邮编 = "邮编";
                
                string 电子邮件 = "电子邮件";
                string 家庭电话 = "家庭电话";
                string 移动电话 = "移动电话";
                string 公司电话 = "公司电话";
                string 传呼机 = "传呼机";

                // Some labels here are never extracted; they are listed only so their positions
                // can end the field that comes before them.
                string 高级人才附加信息 = "高级人才附加信息";
             
                // Several section labels are written twice in a row, such as 自我评价自我评价, so the
                // value begins after the doubled text; changing the string changes both the match
                // and the skip length.
                string 自我评价 = "自我评价自我评价";
                string 求职意向 = "求职意向";
                string 工作性质 = "工作性质";
                string 希望行业 = "希望行业";
                string 目标地点 = "目标地点";
                
                string 期望工资 = "期望工资";
                string 目标职能 = "目标职能";
                
                string 期望公司性质 = "期望公司性质";
                string 工作经验 = "工作经验工作经验";
                string 项目经验 = "项目经验项目经验";
                
                string 教育经历 = "教育经历教育经历";
                string 所获奖励 = "所获奖励所获奖励";
                string 社会实践 = "社会实践社会实践";
                string 培训经历 = "培训经历培训经历";
                string 语言能力 = "语言能力语言能力";
                string 技能 = "IT技能IT技能";
               
                string 证书 = "证书证书";
                string 其他 = "附加信息附加信息";
                string 简历评语 = "简历评语";
                string 求职信 = "求职信";
                
                // From here on, each label's position is recorded in the same order it was
                // declared; that order only matters for ties, because the boundary scan keeps the
                // first item with the smallest qualifying index.
                int l_更新日期 = getBaseInfo.GetMatchIndex(更新日期, getTxt);
                flag.Add(new FlagItem(l_更新日期, 更新日期));
                int l_个人基本信息 = getBaseInfo.GetMatchIndex(个人基本信息, getTxt);
                flag.Add(new FlagItem(l_个人基本信息, 个人基本信息));

                
                // The positions stored in l_ variables are reused later both as the start of each
                // field and as the test for whether the label was found.
                int l_姓名 = getBaseInfo.GetMatchIndex(姓名, getTxt);
                flag.Add(new FlagItem(l_姓名, 姓名));

                int l_性别 = getBaseInfo.GetMatchIndex(性别, getTxt);
                flag.Add(new FlagItem(l_性别, 性别));
                int l_出生日期 = getBaseInfo.GetMatchIndex(出生日期, getTxt);
                flag.Add(new FlagItem(l_出生日期, 出生日期));
                int l_目前居住地 = getBaseInfo.GetMatchIndex(目前居住地, getTxt);
                flag.Add(new FlagItem(l_目前居住地, 目前居住地));
                
                int l_工作年限 = getBaseInfo.GetMatchIndex(工作年限, getTxt);
                flag.Add(new FlagItem(l_工作年限, 工作年限));
                int l_户口 = getBaseInfo.GetMatchIndex(户口, getTxt);
                flag.Add(new FlagItem(l_户口, 户口));
                int l_目前年薪 = getBaseInfo.GetMatchIndex(目前年薪, getTxt);
                flag.Add(new FlagItem(l_目前年薪, 目前年薪));
                int l_地址 = getBaseInfo.GetMatchIndex(地址, getTxt);
                flag.Add(new FlagItem(l_地址, 地址));
                int l_邮编 = getBaseInfo.GetMatchIndex(邮编, getTxt);
                flag.Add(new FlagItem(l_邮编, 邮编));

                int l_电子邮件 = getBaseInfo.GetMatchIndex(电子邮件, getTxt);
                flag.Add(new FlagItem(l_电子邮件, 电子邮件));
                int l_家庭电话 = getBaseInfo.GetMatchIndex(家庭电话, getTxt);
                flag.Add(new FlagItem(l_家庭电话, 家庭电话));
                int l_移动电话 = getBaseInfo.GetMatchIndex(移动电话, getTxt);
                flag.Add(new FlagItem(l_移动电话, 移动电话));
                int l_公司电话 = getBaseInfo.GetMatchIndex(公司电话, getTxt);
                flag.Add(new FlagItem(l_公司电话, 公司电话));
                int l_传呼机 = getBaseInfo.GetMatchIndex(传呼机, getTxt);
                flag.Add(new FlagItem(l_传呼机, 传呼机));

                // Recorded only as a boundary: no field is filled from this label.
                int l_高级人才附加信息 = getBaseInfo.GetMatchIndex(高级人才附加信息, getTxt);
                flag.Add(new FlagItem(l_高级人才附加信息, 高级人才附加信息));

                int l_自我评价 = getBaseInfo.GetMatchIndex(自我评价, getTxt);
                flag.Add(new FlagItem(l_自我评价, 自我评价));
                int l_求职意向 = getBaseInfo.GetMatchIndex(求职意向, getTxt);
                flag.Add(new FlagItem(l_求职意向, 求职意向));
                int l_工作性质 = getBaseInfo.GetMatchIndex(工作性质, getTxt);
                flag.Add(new FlagItem(l_工作性质, 工作性质));
                int l_希望行业 = getBaseInfo.GetMatchIndex(希望行业, getTxt);
                flag.Add(new FlagItem(l_希望行业, 希望行业));
                int l_目标地点 = getBaseInfo.GetMatchIndex(目标地点, getTxt);
                flag.Add(new FlagItem(l_目标地点, 目标地点));
                int l_期望工资 = getBaseInfo.GetMatchIndex(期望工资, getTxt);
                flag.Add(new FlagItem(l_期望工资, 期望工资));
                int l_目标职能 = getBaseInfo.GetMatchIndex(目标职能, getTxt);
                flag.Add(new FlagItem(l_目标职能, 目标职能));
                int l_期望公司性质 = getBaseInfo.GetMatchIndex(期望公司性质, getTxt);
                flag.Add(new FlagItem(l_期望公司性质, 期望公司性质));

               

                // The experience labels are doubled strings, so they match only where the heading
                // text appears twice in a row in getTxt.
                int l_工作经验 = getBaseInfo.GetMatchIndex(工作经验, getTxt);
                flag.Add(new FlagItem(l_工作经验, 工作经验));

                int l_项目经验 = getBaseInfo.GetMatchIndex(项目经验, getTxt);
                flag.Add(new FlagItem(l_项目经验, 项目经验));

                int l_教育经历 = getBaseInfo.GetMatchIndex(教育经历, getTxt);
                flag.Add(new FlagItem(l_教育经历, 教育经历));
                int l_所获奖励 = getBaseInfo.GetMatchIndex(所获奖励, getTxt);
                flag.Add(new FlagItem(l_所获奖励, 所获奖励));
                int l_社会实践 = getBaseInfo.GetMatchIndex(社会实践, getTxt);
                flag.Add(new FlagItem(l_社会实践, 社会实践));
                int l_培训经历 = getBaseInfo.GetMatchIndex(培训经历, getTxt);
                flag.Add(new FlagItem(l_培训经历, 培训经历));
                int l_语言能力 = getBaseInfo.GetMatchIndex(语言能力, getTxt);
                flag.Add(new FlagItem(l_语言能力, 语言能力));

                int l_技能 = getBaseInfo.GetMatchIndex(技能, getTxt);
                flag.Add(new FlagItem(l_技能, 技能));

                int l_证书 = getBaseInfo.GetMatchIndex(证书, getTxt);
                flag.Add(new FlagItem(l_证书, 证书));

                // This entry is found with a case-insensitive IndexOf on "email", not with its own
                // label text, so it marks the first "email" in any case as a boundary; IndexOf
                // gives -1 when absent, and a negative index can never pass the "after this label"
                // test below.
                int l_其他 = getTxt.ToLower().IndexOf("email");
                flag.Add(new FlagItem(l_其他, 其他));

                // Likewise placed at the first "it技能" found in lowercased text, so "IT技能" in any
                // case ends the field before it, under the 简历评语 tag.
                int l_简历评语 = getTxt.ToLower().IndexOf("it技能");
                flag.Add(new FlagItem(l_简历评语, 简历评语));

                int l_求职信 = getBaseInfo.GetMatchIndex(求职信, getTxt);
                flag.Add(new FlagItem(l_求职信, 求职信));

                // A field is parsed only when its label index is greater than zero, so a label
                // found at the very first character is treated the same as a missing one.
                if (l_姓名 > 0)
                {
                    // 1000000 is a sentinel for "no later label"; the scan lowers it to the
                    // nearest label index that is greater than this label's own index.
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        // The comparison is strict on both sides: labels at the same index as this
                        // one are ignored, and of two labels at the same later index the one added
                        // to flag first wins.
                        if (mA.Index > l_姓名 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    // Keeps the slice only when its length is below the text length. With no later
                    // label the sentinel stays 1000000; for a 3000-character text with 姓名 at 100
                    // the length would be 1000000-100-2=999898, which fails the check, so the last
                    // label in the text leaves its field empty. This depends on getTxt being
                    // shorter than the sentinel.
                    if (mIndex - l_姓名 - 姓名.Length < getTxt.Length * 1)
                    {
                        // Worked example: 姓名 at 5 and the next label at 12 gives start 5+2=7 and
                        // length 12-5-2=5, so the five characters in between are taken. Both the
                        // full-width and the ASCII colon are then removed anywhere in the slice,
                        // and spaces are left untouched. If a later label starts inside this
                        // label's own span, the length is negative, Substring throws, and the
                        // method returns false.
                        this.姓名 = getTxt.Substring(l_姓名 + 姓名.Length, mIndex - l_姓名 - 姓名.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Same pattern for 性别: it runs from just after its label up to the nearest label
                // that starts later.
                if (l_性别 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_性别 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_性别 - 性别.Length < getTxt.Length * 1)
                    {
                        this.性别 = getTxt.Substring(l_性别 + 性别.Length, mIndex - l_性别 - 性别.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 出生日期 text is copied as written, with colons stripped; no date parsing is done
                // here.
                if (l_出生日期 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_出生日期 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_出生日期 - 出生日期.Length < getTxt.Length * 1)
                    {
                        this.出生日期 = getTxt.Substring(l_出生日期 + 出生日期.Length, mIndex - l_出生日期 - 出生日期.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 目前居住地 ends at whichever recorded label follows it, which can be a label that is
                // never extracted, such as 目前年薪.
                if (l_目前居住地 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_目前居住地 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_目前居住地 - 目前居住地.Length < getTxt.Length * 1)
                    {
                        this.目前居住地 = getTxt.Substring(l_目前居住地 + 目前居住地.Length, mIndex - l_目前居住地 - 目前居住地.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 工作年限 keeps the raw text between labels; no number is taken from it.
                if (l_工作年限 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_工作年限 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_工作年限 - 工作年限.Length < getTxt.Length * 1)
                    {
                        this.工作年限 = getTxt.Substring(l_工作年限 + 工作年限.Length, mIndex - l_工作年限 - 工作年限.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 户口 is a separate label from 目前居住地, so each gets its own span as long as both are
                // found.
                if (l_户口 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_户口 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_户口 - 户口.Length < getTxt.Length * 1)
                    {
                        this.户口 = getTxt.Substring(l_户口 + 户口.Length, mIndex - l_户口 - 户口.Length).Replace("：", "").Replace(":", "");
                    }
                }
                
               
                // 地址 is searched on its own, so its position is wherever GetMatchIndex places this
                // two-character text in getTxt.
                if (l_地址 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_地址 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_地址 - 地址.Length < getTxt.Length * 1)
                    {
                        this.地址 = getTxt.Substring(l_地址 + 地址.Length, mIndex - l_地址 - 地址.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 邮编 is usually short, so its span is normally closed by the next contact label,
                // such as 电子邮件.
                if (l_邮编 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_邮编 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_邮编 - 邮编.Length < getTxt.Length * 1)
                    {
                        this.邮编 = getTxt.Substring(l_邮编 + 邮编.Length, mIndex - l_邮编 - 邮编.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The value of 电子邮件 can be cut early by the "email" boundary added above, since
                // any "email" text after this label ends the field there.
                if (l_电子邮件 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_电子邮件 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_电子邮件 - 电子邮件.Length < getTxt.Length * 1)
                    {
                        this.电子邮件 = getTxt.Substring(l_电子邮件 + 电子邮件.Length, mIndex - l_电子邮件 - 电子邮件.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 移动电话 is extracted, but 家庭电话, 公司电话 and 传呼机 only serve as boundaries, so a home
                // phone listed right after it is not included in it.
                if (l_移动电话 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_移动电话 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_移动电话 - 移动电话.Length < getTxt.Length * 1)
                    {
                        this.移动电话 = getTxt.Substring(l_移动电话 + 移动电话.Length, mIndex - l_移动电话 - 移动电话.Length).Replace("：", "").Replace(":", "");
                    }
                }
              
                // The skip length here is that of the doubled label, eight characters, so the
                // value starts right after the repeated heading.
                if (l_自我评价 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_自我评价 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_自我评价 - 自我评价.Length < getTxt.Length * 1)
                    {
                        this.自我评价 = getTxt.Substring(l_自我评价 + 自我评价.Length, mIndex - l_自我评价 - 自我评价.Length).Replace("：", "").Replace(":", "");
                    }
                }
              
                // This block and the next four read the job-preference labels; each one is ended
                // by the next preference label found, or by a section heading.
                if (l_工作性质 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_工作性质 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_工作性质 - 工作性质.Length < getTxt.Length * 1)
                    {
                        this.工作性质 = getTxt.Substring(l_工作性质 + 工作性质.Length, mIndex - l_工作性质 - 工作性质.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 希望行业 follows the same rule: its text runs from after the label up to the nearest
                // later recorded position.
                if (l_希望行业 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_希望行业 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_希望行业 - 希望行业.Length < getTxt.Length * 1)
                    {
                        this.希望行业 = getTxt.Substring(l_希望行业 + 希望行业.Length, mIndex - l_希望行业 - 希望行业.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 目标地点 keeps any separators between several places, because only colons are
                // stripped.
                if (l_目标地点 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_目标地点 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_目标地点 - 目标地点.Length < getTxt.Length * 1)
                    {
                        this.目标地点 = getTxt.Substring(l_目标地点 + 目标地点.Length, mIndex - l_目标地点 - 目标地点.Length).Replace("：", "").Replace(":", "");
                    }
                }
              
                // 期望工资 is kept as text, so currency and range formats stay as they appear.
                if (l_期望工资 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_期望工资 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_期望工资 - 期望工资.Length < getTxt.Length * 1)
                    {
                        this.期望工资 = getTxt.Substring(l_期望工资 + 期望工资.Length, mIndex - l_期望工资 - 期望工资.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 目标职能 is ended by 期望公司性质 when that label appears later, even though that label is
                // never extracted itself.
                if (l_目标职能 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_目标职能 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_目标职能 - 目标职能.Length < getTxt.Length * 1)
                    {
                        this.目标职能 = getTxt.Substring(l_目标职能 + 目标职能.Length, mIndex - l_目标职能 - 目标职能.Length).Replace("：", "").Replace(":", "");
                    }
                }
          
                // 工作经验 often spans a long multi-line section; it runs until 项目经验, 教育经历 or any
                // other later recorded label, and line breaks are kept.
                if (l_工作经验 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_工作经验 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_工作经验 - 工作经验.Length < getTxt.Length * 1)
                    {
                        this.工作经验 = getTxt.Substring(l_工作经验 + 工作经验.Length, mIndex - l_工作经验 - 工作经验.Length).Replace("：", "").Replace(":", "");
                    }
                }
            
                // 教育经历 is read with the doubled label length, eight characters, in the same way as
                // 工作经验.
                if (l_教育经历 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_教育经历 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_教育经历 - 教育经历.Length < getTxt.Length * 1)
                    {
                        this.教育经历 = getTxt.Substring(l_教育经历 + 教育经历.Length, mIndex - l_教育经历 - 教育经历.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 所获奖励 is commonly ended by 社会实践 or 培训经历, both of which are in the boundary list.
                if (l_所获奖励 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_所获奖励 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_所获奖励 - 所获奖励.Length < getTxt.Length * 1)
                    {
                        this.所获奖励 = getTxt.Substring(l_所获奖励 + 所获奖励.Length, mIndex - l_所获奖励 - 所获奖励.Length).Replace("：", "").Replace(":", "");
                    }
                }
                
                // 培训经历 ends at the nearest later label, for example 语言能力.
                if (l_培训经历 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_培训经历 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_培训经历 - 培训经历.Length < getTxt.Length * 1)
                    {
                        this.培训经历 = getTxt.Substring(l_培训经历 + 培训经历.Length, mIndex - l_培训经历 - 培训经历.Length).Replace("：", "").Replace(":", "");
                    }
                }
               
                // 语言能力 is the last field read. It ends at 技能 or 证书 when they follow it; otherwise
                // the sentinel check above leaves it empty.
                if (l_语言能力 > 0)
                {
                    int mIndex = 1000000;
                    string mObj = "";
                    foreach (FlagItem mA in flag)
                    {
                        if (mA.Index > l_语言能力 && mA.Index < mIndex)
                        {
                            mIndex = mA.Index;
                            mObj = mA.Value;
                        }
                    }
                    if (mIndex - l_语言能力 - 语言能力.Length < getTxt.Length * 1)
                    {
                        this.语言能力 = getTxt.Substring(l_语言能力 + 语言能力.Length, mIndex - l_语言能力 - 语言能力.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // true means no exception happened, not that any field was found; a text with no
                // labels still returns true with every field left as "".
                return true;
                #endregion
            }
            catch (Exception)
            {
                // Any exception, for example a negative Substring length, lands here; there is no
                // record of which field failed, and earlier assignments are not rolled back.
                return false;
            }
        }
    }
}
