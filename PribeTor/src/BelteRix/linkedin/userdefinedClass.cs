using System;

namespace BelteRix.linkedin
{
    /// <summary>
    /// endDate 的摘要说明：结束日期
    /// </summary>
    public class endDate
    {
        public String month { get; set; }
        public String year { get; set; }
    }
    /// <summary>
    /// startDate 的摘要说明：开始日期
    /// </summary>
    public class startDate
    {
        public String month { get; set; }
        public String year { get; set; }
    }
}
