/*
 * Holds the values for one call connection as a plain mutable object: agent work number, displayed
 * outbound number, trunk, visitor ID, voice file path, display name, menu ID and outbound route
 * ID. Each property reads and writes its backing field directly with no checks, so unset strings
 * stay null and unset IDs stay 0.
 */
namespace SelsaRio.Logic
{
    /// <summary>
    /// Internal to the assembly; callers fill it through the setters in any order, since no
    /// property depends on another.
    /// </summary>
    class Connect
    {
        /// <summary>坐席工号</summary>
        private string extId;

        /// <summary>外显号码</summary>
        private string outerTo;

        /// <summary>落地路由为源呼叫方向 中继线路标识 </summary>
        private string trunk;

        /// <summary>来电客户ID</summary>
        private int visitorId;

        /// <summary>播放录音全路径</summary>
        private string voicefile;


        /// <summary>显示名称User</summary>
        private string display;

        /// <summary>菜单ID</summary>
        private int menuId;

        /// <summary>外线显号路由ID</summary>
        private int outerId;


        public string ExtId
        {
            get { return extId; }
            set { extId = value; }
        }
        public string OuterTo
        {
            get { return outerTo; }
            set { outerTo = value; }
        }
        public string Trunk
        {
            get { return trunk; }
            set { trunk = value; }
        }
        public int VisitorId
        {
            get { return visitorId; }
            set { visitorId = value; }
        }
        public string Voicefile
        {
            get { return voicefile; }
            set { voicefile = value; }
        }
        public string Display
        {
            get { return display; }
            set { display = value; }
        }
        public int MenuId
        {
            get { return menuId; }
            set { menuId = value; }
        }
        public int OuterId
        {
            get { return outerId; }
            set { outerId = value; }
        }
    }
}
