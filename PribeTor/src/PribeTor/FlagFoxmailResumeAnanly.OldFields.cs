/*
 * Holds one parsed resume as public fields (personal details, contact numbers, salary,
 * expectations, current employer) plus three ArrayLists that the conversion method reads as TWork
 * items for work history, education and projects. A private method rewrites every string field,
 * and the string members of each TWork in the three lists, into Traditional Chinese through
 * GetBaseInfo.ToTraditionalChinese, assigning each result back to where it came from. The lists
 * must be assigned before that method runs, and any exception stops the pass partway and is
 * silently discarded.
 */
using System;
using System.Collections;
namespace PribeTor
{
    #region FlagFoxmail数据结构
    /// <summary>
    /// No constructor appears here, so the three ArrayList fields stay null until a caller assigns
    /// them; the conversion method reads their Count and needs them set, even if empty.
    /// </summary>
    public class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 求职者姓名
        /// </summary>
        public string Pusernamejob;
        /// <summary>
        /// 求职者性别
        /// </summary>
        public string PjobuseSex;
        /// <summary>
        /// 生日
        /// </summary>
        public string PbirthDay;
        /// <summary>
        /// 居住地
        /// </summary>
        public string PjuzhuAdd;
        /// <summary>
        /// 居住地（省份的代码，后期处理，本期暂时不做）
        /// </summary>
        public string PjuzhuAddBM;
        /// <summary>
        /// 年薪
        /// </summary>
        public string PnianxinJob;
        /// <summary>
        /// 币种
        /// </summary>
        public string PbizhongJob;
        /// <summary>
        /// 邮件
        /// </summary>
        public string Pemail;
        /// <summary>
        /// 51job中的家庭号码
        /// </summary>
        public string Phomephone51job;
        /// <summary>
        /// 51job中的工作号码
        /// </summary>
        public string Pworkphone51job;
        /// <summary>
        /// 51job中的电话号码
        /// </summary>
        public string Pphone51job;
        /// <summary>
        /// 年薪（与年薪进行清洗）
        /// </summary>
        public string PnianxianJob;
        /// <summary>
        /// 户口地
        /// </summary>
        public string PhukouAdd;
        /// <summary>
        /// 户口地（省份的代码，后期处理，本期暂时不做）
        /// </summary>
        public string PhukouAddBM;
        /// <summary>
        /// 姓名拼音代码（中英文）
        /// </summary>
        public string PnamePYDM;
        /// <summary>
        /// 学历（现在还不知道怎么用它处理学历等级，先进行保存）
        /// </summary>
        public string Pxueli;
        /// <summary>
        /// 学历转化后的数值（现在还不知道怎么用学历分拣流程处理这个问题）
        /// </summary>
        public string PxueliBM;
        /// <summary>
        /// 工作性质
        /// </summary>
        public string PjobXingzhi;
        /// <summary>
        /// 期望工作地点
        /// </summary>
        public string PqiwangWorkAddress;
        /// <summary>
        /// 期望工作地点编码
        /// </summary>
        public string PqiwangWorkAddressBM;
        /// <summary>
        /// 期望工作行业
        /// </summary>
        public string PqiwangWorkJob;
        /// <summary>
        /// 期望的工作职能
        /// </summary>
        public string PqiwangZhineng;
        /// <summary>
        /// 期望工资
        /// </summary>
        public string PqiwangGZ;
        /// <summary>
        /// 简历最后修改时间
        /// </summary>
        public string PF1;
        /// <summary>
        /// 上次登录时间
        /// </summary>
        public string PF2;
        /// <summary>
        /// 语言能力
        /// </summary>
        public string PF3;
        /// <summary>
        /// 期望工资
        /// </summary>
        public string PA0206;
        public string PA0105;
        /// <summary>
        /// 简历最后更新时间
        /// </summary>
        public string PF4;
        /// <summary>
        /// 25、学历编码
        /// </summary>
        public string PPYDM;
        /// <summary>
        /// 26、毕业院校
        /// </summary>
        public string PSchool;
        /// <summary>
        /// 当前公司行业
        /// </summary>
        public string PA0203;
        /// <summary>
        /// 当前公司名称
        /// </summary>
        public string PA0204;
        /// <summary>
        /// 当前公司所在城市
        /// </summary>
        public string PCompanyCity;
        /// <summary>
        /// 年薪
        /// </summary>
        public string PannualSalary;
        /// <summary>
        /// 当前职业
        /// </summary>
        public string PA0202;
        /// <summary>
        /// 工作年限
        /// </summary>
        public ArrayList alWork;
        /// <summary>
        /// 教育
        /// </summary>
        public ArrayList alEducation;
        /// <summary>
        /// 项目经验
        /// </summary>
        public ArrayList alProject;
        /// <summary>
        /// 特长爱好
        /// </summary>
        public string PA0110;
        /// <summary>
        /// 希望联系时间
        /// </summary>
        public string PPX1;
        /// <summary>
        /// 应届生推荐(本期未使用)
        /// </summary>
        public string PRecommend;
        /// <summary>
        /// 专业 
        /// </summary>
        public string PDept;
        /// <summary>
        /// 自我评价
        /// </summary>
        public string PAdvantage;
        /// <summary>
        /// 繁体
        /// </summary>
        private void FormatToTraditionalChinese()
        {
            // The try covers the whole pass, so a failure at any step leaves the fields handled
            // before it converted and the rest untouched, with nothing returned or thrown to tell
            // the caller.
            try
            {
                // One converter instance is created per call and reused for every field and every
                // list item below.
                GetBaseInfo objGetBaseInfo = new GetBaseInfo();
                // Each field is overwritten in place, so the original text is not kept; calling
                // the method a second time passes already converted text through the converter
                // again.
                this.Pusernamejob = objGetBaseInfo.ToTraditionalChinese(this.Pusernamejob);
                this.PjobuseSex = objGetBaseInfo.ToTraditionalChinese(this.PjobuseSex);
                this.PbirthDay = objGetBaseInfo.ToTraditionalChinese(this.PbirthDay);
                this.PjuzhuAdd = objGetBaseInfo.ToTraditionalChinese(this.PjuzhuAdd);
                this.PjuzhuAddBM = objGetBaseInfo.ToTraditionalChinese(this.PjuzhuAddBM);
                this.PnianxinJob = objGetBaseInfo.ToTraditionalChinese(this.PnianxinJob);
                this.PbizhongJob = objGetBaseInfo.ToTraditionalChinese(this.PbizhongJob);
                this.Pemail = objGetBaseInfo.ToTraditionalChinese(this.Pemail);
                this.Phomephone51job = objGetBaseInfo.ToTraditionalChinese(this.Phomephone51job);
                this.Pworkphone51job = objGetBaseInfo.ToTraditionalChinese(this.Pworkphone51job);
                this.Pphone51job = objGetBaseInfo.ToTraditionalChinese(this.Pphone51job);
                this.PnianxianJob = objGetBaseInfo.ToTraditionalChinese(this.PnianxianJob);
                this.PhukouAdd = objGetBaseInfo.ToTraditionalChinese(this.PhukouAdd);
                this.PhukouAddBM = objGetBaseInfo.ToTraditionalChinese(this.PhukouAddBM);
                this.PnamePYDM = objGetBaseInfo.ToTraditionalChinese(this.PnamePYDM);
                this.Pxueli = objGetBaseInfo.ToTraditionalChinese(this.Pxueli);
                this.PxueliBM = objGetBaseInfo.ToTraditionalChinese(this.PxueliBM);
                this.PjobXingzhi = objGetBaseInfo.ToTraditionalChinese(this.PjobXingzhi);
                this.PqiwangWorkAddress = objGetBaseInfo.ToTraditionalChinese(this.PqiwangWorkAddress);
                this.PqiwangWorkAddressBM = objGetBaseInfo.ToTraditionalChinese(this.PqiwangWorkAddressBM);
                this.PqiwangWorkJob = objGetBaseInfo.ToTraditionalChinese(this.PqiwangWorkJob);
                this.PqiwangZhineng = objGetBaseInfo.ToTraditionalChinese(this.PqiwangZhineng);
                this.PqiwangGZ = objGetBaseInfo.ToTraditionalChinese(this.PqiwangGZ);
                this.PF1 = objGetBaseInfo.ToTraditionalChinese(this.PF1);
                this.PF2 = objGetBaseInfo.ToTraditionalChinese(this.PF2);
                this.PF3 = objGetBaseInfo.ToTraditionalChinese(this.PF3);
                this.PA0206 = objGetBaseInfo.ToTraditionalChinese(this.PA0206);
                this.PA0105 = objGetBaseInfo.ToTraditionalChinese(this.PA0105);
                this.PF4 = objGetBaseInfo.ToTraditionalChinese(this.PF4);
                this.PPYDM = objGetBaseInfo.ToTraditionalChinese(this.PPYDM);
                this.PSchool = objGetBaseInfo.ToTraditionalChinese(this.PSchool);
                this.PA0203 = objGetBaseInfo.ToTraditionalChinese(this.PA0203);
                this.PA0204 = objGetBaseInfo.ToTraditionalChinese(this.PA0204);
                this.PCompanyCity = objGetBaseInfo.ToTraditionalChinese(this.PCompanyCity);
                this.PannualSalary = objGetBaseInfo.ToTraditionalChinese(this.PannualSalary);
                this.PA0202 = objGetBaseInfo.ToTraditionalChinese(this.PA0202);
                this.PA0110 = objGetBaseInfo.ToTraditionalChinese(this.PA0110);
                this.PPX1 = objGetBaseInfo.ToTraditionalChinese(this.PPX1);
                this.PRecommend = objGetBaseInfo.ToTraditionalChinese(this.PRecommend);
                this.PDept = objGetBaseInfo.ToTraditionalChinese(this.PDept);
                this.PAdvantage = objGetBaseInfo.ToTraditionalChinese(this.PAdvantage);
                // The work entries are rebuilt into a fresh list instead of being edited through
                // the old one; see the note on the assignment below.
                ArrayList arrayListWork1 = new ArrayList();
                for (int i = 0; i < this.alWork.Count; i++)
                {
                    // The cast throws InvalidCastException if an element is not a TWork; the catch
                    // swallows it, and alWork keeps its old list because the replacement below is
                    // never reached.
                    TWork objWork = (TWork)this.alWork[i];
                    objWork.strDetail = objGetBaseInfo.ToTraditionalChinese(objWork.strDetail);
                    objWork.strTitle = objGetBaseInfo.ToTraditionalChinese(objWork.strTitle);
                    objWork.strCompany = objGetBaseInfo.ToTraditionalChinese(objWork.strCompany);
                    // For a class, the converted item shares its object with the old list. For a
                    // struct, the cast yields a copy, and only adding that copy here keeps the
                    // converted values. Building a new list and assigning it back works either
                    // way.
                    arrayListWork1.Add(objWork);

                }
                // The field is replaced only after every item has converted. If the loop fails
                // midway, the old list stays in place, though any class instances already
                // processed were changed through the shared objects.
                this.alWork = arrayListWork1;
                ArrayList arrayListWork12 = new ArrayList();
                // Education entries are stored as TWork too; an empty list makes this loop a no-op
                // and still yields a new empty list.
                for (int i = 0; i < this.alEducation.Count; i++)
                {
                    TWork objWork = (TWork)this.alEducation[i];
                    objWork.strDetail = objGetBaseInfo.ToTraditionalChinese(objWork.strDetail);
                    objWork.strTitle = objGetBaseInfo.ToTraditionalChinese(objWork.strTitle);
                    objWork.strCompany = objGetBaseInfo.ToTraditionalChinese(objWork.strCompany);
                    // Only education entries also convert strDept; in work and project entries
                    // strDept is left as it was.
                    objWork.strDept = objGetBaseInfo.ToTraditionalChinese(objWork.strDept);
                    arrayListWork12.Add(objWork);

                }
                // Same swap as for work: the converted education list replaces the old one only
                // after its loop finishes without an exception.
                this.alEducation = arrayListWork12;
                ArrayList arrayListWork13 = new ArrayList();
                // Project entries get the same three members converted as work entries: strDetail,
                // strTitle and strCompany.
                for (int i = 0; i < this.alProject.Count; i++)
                {
                    TWork objWork = (TWork)this.alProject[i];
                    objWork.strDetail = objGetBaseInfo.ToTraditionalChinese(objWork.strDetail);
                    objWork.strTitle = objGetBaseInfo.ToTraditionalChinese(objWork.strTitle);
                    objWork.strCompany = objGetBaseInfo.ToTraditionalChinese(objWork.strCompany);
                    arrayListWork13.Add(objWork);
                }
                // This assignment is the last step. If alProject is null, reading its Count throws
                // before here, the catch discards the error, and all earlier conversions of
                // fields, work and education remain in effect.
                this.alProject = arrayListWork13;
            }
            catch (Exception er)
            {

            }
        }
        #endregion
    }

}
