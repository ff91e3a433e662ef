using System.ComponentModel;

namespace SelsaRio.Entity.Enum
{
    /// <summary>
    /// 人才收藏枚举
    /// </summary>
    public enum Favorite
    {
        /// <summary>
        /// 登陆用户的候选人
        /// </summary>
        [Description("我的候选人")]
        Owner = 1,
        /// <summary>
        /// 登陆用户的联系人
        /// </summary>
        [Description("我的联系人")]
        Contacts = 2,

        /// <summary>
        /// Covers all talent; the Description text is what a UI reading the attribute shows, so
        /// edit it there and not by renaming the member.
        /// </summary>
        [Description("所有人才")]
        All = 3
    }
}
