/*
 * Strips a recognised job-title or department label from a résumé's company line. The method
 * compares the input with a fixed list of labels, most of them beginning with "|". It picks the
 * label whose first match sits earliest in the text. It then deletes every occurrence of that one
 * label and returns the rest. If no label matches, the input comes back unchanged.
 */
using System;
using System.Web;
using System.Collections;
using System.Data.SqlClient;
using HtmlAgilityPack;
 
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {

        /// <summary>
        /// Returns strCompany with at most one distinct label removed, namely the label whose
        /// earliest match is closest to the start; any other labels stay in the text. A null
        /// strCompany throws at the first IndexOf call, and an empty string matches nothing and is
        /// returned as is. For example, "ABC|销售经理|市场部" has "|销售经理" and "|销售" both at index 3 and
        /// "|市场部" at 8; "|销售经理" is listed first, so it is chosen, and the result is "ABC|市场部".
        /// </summary>
        private string Replace51jingyingCompanyDept(string strCompany)
        {
            // The list is rebuilt on every call and holds strings only, which is what the foreach
            // cast to string further down relies on. List order matters: when two labels match at
            // the same index, the one added first wins, so a longer label must be added before any
            // shorter label it begins with.
            ArrayList arr = new ArrayList();
            // "|人力资源专员" comes before "|人力资源". For "X|人力资源专员" both labels match at index 1, and the
            // first one listed wins, so the whole title is removed rather than leaving "专员"
            // behind.
            arr.Add("|人力资源专员"); arr.Add("|人力资源");
            arr.Add("|猎头部");
            arr.Add("|运营管理");
            arr.Add("|广告销售部");
            arr.Add("|人事行政");
            arr.Add("|经济管理");
            arr.Add("|不动产管理");
            arr.Add("|副总经理");
            arr.Add("|首席财务官");
            arr.Add("|成本控制");
            arr.Add("|集团综合管理"); arr.Add("|综合管理");
            arr.Add("|副总工程师"); arr.Add("|总工程师");
            arr.Add("|版权中心"); arr.Add("|文创项目");
            arr.Add("|资深财务分析");
            arr.Add("|财务主管");
            arr.Add("|CPC及自然搜索");
            arr.Add("|亚马逊美国站");
            arr.Add("|招投标及采购部");
            arr.Add("|预决算部");
            arr.Add("|风控策略"); arr.Add("|工程部主管");
            arr.Add("|首席财务官CFO");
            arr.Add("|首席技术官"); arr.Add("|北美金融风险部经理");
            arr.Add("|股票分析师"); arr.Add("|课程老师");
            // An entry that repeats an earlier one changes nothing. At an equal index the earlier
            // copy has already set the position, and the strict comparison below never lets a
            // later copy replace it.
            arr.Add("|人力资源");
            arr.Add("|预结算主管");
            arr.Add("|预结算"); arr.Add("|区域总经理"); arr.Add("|给排水"); arr.Add("|咨询部");
            arr.Add("|人力资源专员"); arr.Add("|招聘主管"); arr.Add("|业务总监");
            arr.Add("|员工培训与发展"); arr.Add("|薪资福利"); arr.Add("|财务经理"); arr.Add("|资金主管");
            arr.Add("|融资经理/融资主管"); arr.Add("|融资经理"); arr.Add("|融资主管"); arr.Add("|预算专员");
            arr.Add("|税务"); arr.Add("|财务助理"); arr.Add("|会计主管"); arr.Add("|投资主管"); arr.Add("|财务分析师"); arr.Add("|投资分析专员");
            arr.Add("|核算专员"); arr.Add("|预算主管"); arr.Add("|财务成本控制主管"); arr.Add("|主设计师"); arr.Add("|董事长");
            arr.Add("|首席执行官"); arr.Add("|人力资源总监"); arr.Add("|财务总监"); arr.Add("|CFO"); arr.Add("|CEO助理"); arr.Add("|CEO"); arr.Add("|CTO");
            arr.Add("|CIO"); arr.Add("|生产总监"); arr.Add("|运营总监"); arr.Add("|首席运营官"); arr.Add("|COO");
            arr.Add("|总经理助理"); arr.Add("|行政经理"); arr.Add("|行政助理"); arr.Add("|行政主管");
            arr.Add("|总经理秘书");
            arr.Add("|行政事务管理专员"); arr.Add("|物业主管"); arr.Add("|法律事务主管"); arr.Add("|法律事务助理");
            arr.Add("|法律顾问"); arr.Add("|公司律师"); arr.Add("|战略部主管"); arr.Add("|副厂长"); arr.Add("|生产主管");
            arr.Add("|工程技术部经理"); arr.Add("|制造部经理"); arr.Add("|生产工程师"); arr.Add("|工业工程师");
            arr.Add("|供应商管理工程师"); arr.Add("|产品设备工程师"); arr.Add("|车间主任"); arr.Add("|生产调度员");
            arr.Add("|质量控制主管"); arr.Add("|质检员"); arr.Add("|质量安全技工"); arr.Add("|销售部经理");
            arr.Add("|销售经理"); arr.Add("|销售助理"); arr.Add("|大区经理"); arr.Add("|办事处经理"); arr.Add("|渠道经理");
            arr.Add("|店面经理"); arr.Add("|销售代表"); arr.Add("|市场部经理"); arr.Add("|电话销售"); arr.Add("|市场经理");
            arr.Add("|市场助理"); arr.Add("|客户开发主管"); arr.Add("|市场调研主管"); arr.Add("|市场研究专员");
            arr.Add("|客户维护主管"); arr.Add("|客户关系主管"); arr.Add("|市场策划主管"); arr.Add("|市场拓展经理");
            arr.Add("|促销主管"); arr.Add("|广告企划主管"); arr.Add("|媒介推广专员"); arr.Add("|公关主管"); arr.Add("|公关助理");
            arr.Add("|客户代表"); arr.Add("|产品主管"); arr.Add("|产品助理"); arr.Add("|采购经理");
            arr.Add("|采购工程师"); arr.Add("|采购专员"); arr.Add("|物流规划专员"); arr.Add("|材料管理专员");
            arr.Add("|仓库管理员"); arr.Add("|货运主管"); arr.Add("|仓储主管"); arr.Add("|商品保管员");
            arr.Add("|项目经理&工艺工程师"); arr.Add("|商品储运员"); arr.Add("|商品护运员"); arr.Add("|理货员"); arr.Add("|技术主管");
            arr.Add("|技术支持经理"); arr.Add("|研发主管"); arr.Add("|产品规划主管"); arr.Add("|产品开发工程师");
            arr.Add("|产品开发技术员");
            arr.Add("|产品质量工程师"); arr.Add("|质量工程师"); arr.Add("|安全工程师"); arr.Add("|包装设计师");
            arr.Add("|材料工程师");
            arr.Add("|模具工程师"); arr.Add("|机械工程师"); arr.Add("|工艺工程师"); arr.Add("|电气工程师");
            arr.Add("|电子工程师");
            arr.Add("|食品工程师"); arr.Add("|环境检测工程师"); arr.Add("|环境治理工程师");
            arr.Add("|通讯测试工程师");
            arr.Add("|通讯工程师"); arr.Add("|硬件工程师"); arr.Add("|部件工程师");
            arr.Add("|布线工程师");
            arr.Add("|系统开发工程师"); arr.Add("|计算机管理员"); arr.Add("|软件工程师"); arr.Add("|测试主管");
            arr.Add("|系统测试工程师"); arr.Add("|软件测试工程师"); arr.Add("|数据库工程师"); arr.Add("|高级程序员");
            arr.Add("|系统应用工程师"); arr.Add("|系统分析员"); arr.Add("|系统操作员"); arr.Add("|网络工程师");
            arr.Add("|网络管理工程师"); arr.Add("|网络管理员"); arr.Add("|网络安全工程师"); arr.Add("|工程技术项目经理");
            arr.Add("|质量监督工程师"); arr.Add("|质量监督员"); arr.Add("|安全监督员");
            arr.Add("|检测员"); arr.Add("|造价工程师");
            arr.Add("|建筑设计师"); arr.Add("|结构设计工程师"); arr.Add("|土木建筑工程师"); arr.Add("|道路桥梁工程师");
            arr.Add("|园林工程师"); arr.Add("|城镇规划设计工程师"); arr.Add("|水利水电工程师"); arr.Add("|给排水工程师");
            arr.Add("|暧通工程师"); arr.Add("|网站主编"); arr.Add("|IT项目经理"); arr.Add("|系统分析师");
            arr.Add("|执行工程师"); arr.Add("|主任工程师"); arr.Add("|项目经理"); arr.Add("|项目助理"); arr.Add("|审计主管");
            arr.Add("|审计员"); arr.Add("|统计分析专员");
            arr.Add("|管理顾问"); arr.Add("|人力资源顾问");
            arr.Add("|行业顾问"); arr.Add("|软件咨询顾问"); arr.Add("|电子商务高级顾问"); arr.Add("|体系认证咨询师");
            arr.Add("|房地产营销专家"); arr.Add("|房地产经纪人"); arr.Add("|健身教练"); arr.Add("|食品质量控制主管");
            arr.Add("|大堂经理助理"); arr.Add("|大堂经理"); arr.Add("|餐厅经理"); arr.Add("|财务分析"); arr.Add("|产品经理");
            arr.Add("|售前工程师"); arr.Add("|班长"); arr.Add("|项目实施工程师"); arr.Add("|高级投资经理");
            arr.Add("|报关报检员");
            arr.Add("|进出口部主管"); arr.Add("|商业策划总监"); arr.Add("|分公司企划部经理"); arr.Add("|企划部经理");
            arr.Add("|企划策研部经理"); arr.Add("|分公司总经理"); arr.Add("|招聘顾问"); arr.Add("|HRD");
            arr.Add("|HRBP"); arr.Add("|StaffingManager"); arr.Add("|投资计划部总经理"); arr.Add("|市场部销售");
            arr.Add("|市场部东北区大区经理"); arr.Add("|市场部总监");
            arr.Add("|人文学院讲师");
            arr.Add("|市场部东北区大区经理");
            arr.Add("|大客户经理"); arr.Add("|区域销售经理"); arr.Add("|审计经理/主管"); arr.Add("|分公司负责人");
            arr.Add("|代表处负责人"); arr.Add("|质量管理/测试经理"); arr.Add("|测试经理"); arr.Add("|QA/QC经理");
            arr.Add("|质量管理/测试主管"); arr.Add("|测试主管"); arr.Add("|职责品质部长");
            arr.Add("|渠道主管");
            arr.Add("|中心主管");
            arr.Add("|华东区总监"); arr.Add("|助理副总裁"); arr.Add("|客户经理"); arr.Add("|银行保险部负责人");
            // "|经理助理" is added before "|经理", and "|总裁助理" before "|总裁", so at a shared start the
            // "助理" forms are the ones removed.
            arr.Add("|前台领班"); arr.Add("|驻店店长"); arr.Add("|前台"); arr.Add("|经理助理"); arr.Add("|经理"); arr.Add("|总裁助理"); arr.Add("|总裁");
            arr.Add("|副总监");
            arr.Add("|总监");
            arr.Add("|项目总监"); arr.Add("|品牌经理"); arr.Add("|高级品牌经理"); arr.Add("|运营经理");
            arr.Add("|平台运营经理");
            arr.Add("|高级采购经理"); arr.Add("|CEO助理"); arr.Add("|高级顾问&经理"); arr.Add("|高级顾问");
            arr.Add("|副主席"); arr.Add("|绩效考核专员"); arr.Add("|人事主管"); arr.Add("|学生实践"); arr.Add("|会计助理");
            arr.Add("|海外销售总监"); arr.Add("|公关经理"); arr.Add("|公关策划经理"); arr.Add("|首席合规官");
            arr.Add("|合规官");
            arr.Add("|渠道销售经理"); arr.Add("|跨境电商网络营销经理"); arr.Add("|总经理"); arr.Add("|营销总监");
            arr.Add("|市场总监");
            arr.Add("|销售总监"); arr.Add("|运营专员"); arr.Add("|行政人事总监"); arr.Add("|人事总监"); arr.Add("|行政总监");
            arr.Add("|人事经理");
            arr.Add("|人事专员"); arr.Add("|药物化学研究"); arr.Add("|EHS主管"); arr.Add("|数控程序员"); arr.Add("|董助");
            arr.Add("|战略规划经理"); arr.Add("|产品工程师");
            arr.Add("|主管工程师"); arr.Add("|项目执行经理");
            arr.Add("|幕墙设计师"); arr.Add("|幕墙主任设计师"); arr.Add("|技术部主任"); arr.Add("|事业部总监");
            arr.Add("|教学助理"); arr.Add("|研究助理"); arr.Add("|运营总经理");
            arr.Add("|集团首席市场运营官"); arr.Add("|高级区域经理"); arr.Add("|区域经理"); arr.Add("|审计监察总监");
            arr.Add("|总经理管理顾问"); arr.Add("|管控副总裁"); arr.Add("|财审副总裁"); arr.Add("|审计监察总监"); arr.Add("|审计总监");
            arr.Add("|事业本部副总裁"); arr.Add("|技术员"); arr.Add("|总装经理"); arr.Add("|策略研究员"); arr.Add("|研究员");
            arr.Add("|高级工程师");
            arr.Add("|促销员/导购"); arr.Add("|工程师"); arr.Add("|副总裁"); arr.Add("|集团首席财务官"); arr.Add("|集团财务总监"); arr.Add("|高级财务经理");
            arr.Add("|数据开发负责人"); arr.Add("|算法工程师"); arr.Add("|算法研究员"); arr.Add("|推荐算法工程师");
            arr.Add("|研究分析岗");
            arr.Add("|封信信息岗"); arr.Add("|风险政策岗"); arr.Add("|基金经理"); arr.Add("|销售主管"); arr.Add("|法律合规岗"); arr.Add("|英文讲师");
            arr.Add("|法务处高级主管"); arr.Add("|法务主管"); arr.Add("|理财经理"); arr.Add("|综合业务专员");
            arr.Add("|业务专员"); arr.Add("|设计总监"); arr.Add("|设计经理"); arr.Add("|项目负责人");
            arr.Add("|主创建筑师");
            arr.Add("|拓展经理");
            arr.Add("|拓展总监");
            arr.Add("|项目主管");
            arr.Add("|信息技术经理");
            arr.Add("|信息技术主管");
            arr.Add("|信息技术总监");
            arr.Add("|分析师（实习）");
            arr.Add("|分析师");
            arr.Add("|投行部实习");
            // The spellings that differ only in letter case are separate entries because the
            // IndexOf overload used below compares with case sensitivity.
            arr.Add("|JAVA软件工程师"); arr.Add("|Java软件工程师"); arr.Add("|java软件工程师"); arr.Add("|办公室主任");
            arr.Add("|企划经理"); arr.Add("|企划总监"); arr.Add("|策划师"); arr.Add("|高级策划师"); arr.Add("|总裁助理");
            arr.Add("|办公室经理"); arr.Add("|数据分析师"); arr.Add("|数据分析主管"); arr.Add("|数据分析工程师");
            arr.Add("|中级审计员"); arr.Add("|资深法律顾问"); arr.Add("|董事会秘书"); arr.Add("|法务总监"); arr.Add("|法务经理");
            arr.Add("|宣传干事");
            arr.Add("|干事"); arr.Add("|咨询顾问");
            arr.Add("|薪资福利专员"); arr.Add("|经理助理");
            arr.Add("|区域经销商"); arr.Add("|餐饮服务员");
            arr.Add("|服务员"); arr.Add("|销售工程师");
            arr.Add("|全球供应链经理");
            arr.Add("|采购主管"); arr.Add("|资深采购");
            arr.Add("|采购员");
            arr.Add("|大学教师"); arr.Add("|董秘");
            arr.Add("|财务科长"); arr.Add("|财务主任"); arr.Add("|审计专员"); arr.Add("|审计师");
            arr.Add("|招聘培训经理"); arr.Add("|招聘培训主管");
            arr.Add("|招聘培训总监"); arr.Add("|招聘经理/主管");
            arr.Add("|业务主管"); arr.Add("|招聘经理");
            arr.Add("|招聘总监"); arr.Add("|外贸经理"); arr.Add("|外贸主管"); arr.Add("|贸易/进出口经理/主管"); arr.Add("|物料计划员");
            arr.Add("|高级软件工程师"); arr.Add("|销售副总"); arr.Add("|科研人员");
            arr.Add("|公关专员"); arr.Add("|公关总监");
            arr.Add("|助理工程师"); arr.Add("|见习工艺");
            arr.Add("|部门经理");
            arr.Add("|投资副总");
            arr.Add("|网站营运专员"); arr.Add("|市场企划专员");
            arr.Add("|服装兼平面设计");
            arr.Add("|维护工程师");
            arr.Add("|置业顾问"); arr.Add("|市场拓展主管"); arr.Add("|加盟个体经营");
            arr.Add("|市场推广");
            arr.Add("|职业装服饰团体定制");
            arr.Add("|业务拓展经理/主管");
            arr.Add("|运营主管");
            arr.Add("|技术支持");
            arr.Add("|资深Java工程师");
            arr.Add("|java工程师");
            arr.Add("|Java工程师");
            arr.Add("|JAVA工程师");
            arr.Add("|人事助理");
            arr.Add("|行政专员");
            arr.Add("|猎头/人才中介");
            arr.Add("|助理工程师");
            arr.Add("|施工管理");
            arr.Add("|工程技术员"); arr.Add("|工程经理");
            arr.Add("|设计师"); arr.Add("|产品研发经理");
            arr.Add("|辦公室經理及会计");
            arr.Add("|HR");
            arr.Add("|供应链");
            // Single-word labels from here to the end of the list are the broadest. They come
            // after the specific titles that start with them, so at a shared start index a
            // specific title is the one selected.
            arr.Add("|财务");
            arr.Add("|总经理");
            arr.Add("|审计");
            arr.Add("|课长");
            arr.Add("|采购");
            // This entry has no leading "|", so it can match anywhere in the text, not only right
            // after a separator. When it is chosen, every occurrence is removed.
            arr.Add("海外经历");
            arr.Add("|公司总经办");
            arr.Add("|SupplyChain");
            arr.Add("|物流");
            arr.Add("|上海代表处");
            arr.Add("|仓库经理/主管");
            arr.Add("|仓库经理");
            arr.Add("|仓库主管");
            arr.Add("|仓库");
            arr.Add("|商务");
            arr.Add("|PMC");
            arr.Add("|IT");
            arr.Add("|物流部");
            arr.Add("|技术");
            arr.Add("|自动化");
            arr.Add("|产品部"); arr.Add("|资材部");
            arr.Add("|业务部");
            arr.Add("|市场部");
            arr.Add("|施工员");
            arr.Add("|科长");
            arr.Add("|科员");
            arr.Add("|会计");
            arr.Add("|院长");
            arr.Add("|部长");
            arr.Add("|厂长");
            arr.Add("|秘书");
            arr.Add("|美工");
            arr.Add("|业务员");
            arr.Add("|销售人员");
            arr.Add("|营业");
            arr.Add("|招聘");
            arr.Add("|行政");
            arr.Add("|人事");
            arr.Add("|营销");
            arr.Add("|运营");
            arr.Add("|产品");
            arr.Add("|项目");
            arr.Add("|总裁");
            arr.Add("|财务"); arr.Add("|总经理"); arr.Add("|车间"); arr.Add("|客户");
            arr.Add("|女装"); arr.Add("|展览");
            arr.Add("|会计"); arr.Add("|实习生");
            arr.Add("|投资");
            arr.Add("|审计"); arr.Add("|销售");
            arr.Add("|法务"); arr.Add("|培训");
            arr.Add("|进出口"); arr.Add("|设计"); arr.Add("|技术");
            arr.Add("|风控");
            arr.Add("|策略");
            arr.Add("|物流");
            arr.Add("|采购");
            arr.Add("|工程"); arr.Add("|客服");
            // Sentinel for "nothing found yet". Any real match index is below it, unless the input
            // reaches past 999999 characters; a match at or after that index is never selected.
            int position = 999999;
            // Holds the chosen label. It stays empty when nothing matches, and the check after the
            // loop uses that to leave the input alone.
            string str2 = "";
            // The list is scanned fully on every call, with no early exit. A later label can still
            // match at a smaller index than the best found so far.
            foreach (string s in arr)
            {
                // IndexOf(string) without a StringComparison argument uses the current culture's
                // comparison rules. It returns the first match only, and -1 when the label is
                // absent.
                int iCurr = strCompany.IndexOf(s);
                if (iCurr >= 0)
                {
                    // The strict less-than makes ties go to the label added to the list first.
                    // This is what makes longer entries placed ahead of their shorter prefixes win
                    // at the same start index.
                    if (iCurr < position)
                    {
                        position = iCurr;
                        str2 = s;
                    }
                }
            }
            // Defaults to the untouched input, so a call with no matching label returns strCompany
            // itself.
            string strNext = strCompany;
            // Trim is applied only to test for emptiness. The label passed to Replace below keeps
            // its exact text, including the leading "|".
            if (str2.Trim() != "")
            {
                // Replace removes every occurrence of the chosen label, not only the one at the
                // earliest index. For "A|财务B|财务" with "|财务" chosen, the result is "AB".
                strNext = strCompany.Replace(str2, "");
            }
            // The result holds only a single removal pass. Callers wanting every label stripped
            // would need to call again until the output stops changing.
            return strNext;
            
        }
    }    
}
