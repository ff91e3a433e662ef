using System.Collections.Generic;

namespace SelsaRio.Logic.ParsingResume
{
    /// <summary>
    /// 智联解析的简历
    /// </summary>
    public class ZPResumeInfo
    {
        /// <summary>
        /// Record number of the parsed résumé; it stays 0 until assigned, and the edu and work
        /// lists stay null until callers set them.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string A0103 { get; set; }
        /// <summary>
        /// 期望城市
        /// </summary>
        public string A0124 { get; set; }
        /// <summary>
        /// 教育经历
        /// </summary>
        public List<Education> edu { get; set; }
        /// <summary>
        /// 工作经历
        /// </summary>
        public List<Work> work { get; set; }
    }
}
