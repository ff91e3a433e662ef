namespace SelsaRio.Entity.ConvertModels
{
    /// <summary>
    /// 导入操作记录
    /// </summary>
    public class Note_Add
    {
        /// <summary>
        /// Sf候选人id
        /// </summary>
        public int external_id { get; set; }
        /// <summary>
        /// 操作内容
        /// </summary>
        public string[] content { get; set; }
        /// <summary>
        /// 分类:meet（面试）,phone（拜访）,internal（内部沟通）,other（其它）,check（背景调查）,-1（跟踪状态变化记录标识）
        /// </summary>
        public string category { get; set; }
        /// <summary>
        /// 跟踪状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 外部类型
        /// </summary>
        public string external_type { get; set; }
        /// <summary>
        /// A string, while external_id and id are ints, so the two kinds of identifiers are not
        /// interchangeable without conversion.
        /// </summary>
        public string jobsubmission_id { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string date { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
    }
}
