namespace BelteRix.linkedin
{
    /// <summary>
    /// 作者列表（姓名列表）
    /// </summary>
    public class Authors
    {
        #region 属性

        /// <summary>
        /// 名
        /// </summary>
        public string firstName
        {
            // Plain auto-property with no validation, so it may hold null or an empty string.
            get;
            set;
        }

        /// <summary>
        /// 姓
        /// </summary>
        public string lastName
        {
            get;
            set;
        }
        #endregion
    }
}
