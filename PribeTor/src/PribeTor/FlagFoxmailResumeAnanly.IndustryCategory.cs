/*
 * Finds which industry category label from a fixed list appears in a piece of resume text, and
 * reports the matched label through a ref parameter and its position as the return value.
 */
using System;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// The result is the position of the first matching label in strFormat, or the last label's
        /// IndexOf result (-1, or 0) when none matches; strrefA0203 is left unchanged then. A null
        /// strFormat makes IndexOf throw.
        /// </summary>
        private int GetA0203(string strFormat, ref string strrefA0203)
        {
            #region
            // The list is rebuilt on every call, and its order sets priority: an earlier label
            // wins even if a later one occurs sooner in the text.
            System.Collections.ArrayList list1 = new System.Collections.ArrayList();
            list1.Add("计算机软件");
            list1.Add("计算机硬件");
            list1.Add("计算机服务(系统、数据服务，维修)");
            list1.Add("通信/电信/网络设备");
            list1.Add("通信/电信运营、增值服务");
            list1.Add("互联网/电子商务");
            list1.Add("网络游戏");
            list1.Add("电子技术/半导体/集成电路");
            list1.Add("仪器仪表/工业自动化");
            list1.Add("会计/审计");
            list1.Add("金融/投资/证券");
            list1.Add("贸易/进出口");
            list1.Add("批发/零售");
            list1.Add("快速消费品(食品,饮料,化妆品)");
            list1.Add("服装/纺织/皮革");
            list1.Add("家具/家电/工艺品/玩具");
            list1.Add("办公用品及设备");
            list1.Add("机械/设备/重工");
            list1.Add("汽车及零配件");
            list1.Add("制药/生物工程");
            list1.Add("医疗/护理/保健/卫生");
            list1.Add("医疗设备/器械");
            list1.Add("广告");
            list1.Add("公关/市场推广/会展");
            list1.Add("影视/媒体/艺术");
            list1.Add("文字媒体/出版");
            list1.Add("印刷/包装/造纸");
            list1.Add("房地产开发");
            list1.Add("建筑与工程");
            list1.Add("家居/室内设计/装潢");
            list1.Add("物业管理/商业中心");
            list1.Add("中介服务");
            list1.Add("专业服务(咨询，人力资源)");
            list1.Add("检测，认证");
            list1.Add("法律");
            list1.Add("教育/培训");
            list1.Add("学术/科研");
            list1.Add("餐饮业");
            list1.Add("酒店/旅游");
            list1.Add("娱乐/休闲/体育");
            list1.Add("美容/保健");
            list1.Add("生活服务");
            list1.Add("交通/运输/物流");
            list1.Add("航天/航空");
            list1.Add("石油/化工/矿产/地质");
            list1.Add("采掘业/冶炼");
            list1.Add("电力/水利");
            list1.Add("原材料和加工");
            list1.Add("政府");
            list1.Add("非盈利机构");
            list1.Add("环保");
            list1.Add("农业/渔业/林业");
            list1.Add("多元化业务集团公司");
            #endregion
            int idx = -1;
            foreach(string one in list1)
            {
                idx = strFormat.IndexOf(one);
                // Only a match past the first character counts; a label found at position 0 is
                // skipped and the search continues.
                if (idx > 0)
                {
                    strrefA0203 = one;
                    break;
                }

            }
            // After a full loop without a hit, idx holds the last label's result, so callers
            // cannot assume -1.
            return idx;
        }

     }
}
