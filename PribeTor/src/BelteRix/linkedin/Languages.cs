namespace BelteRix.linkedin
{
    /// <summary>
    /// 语言水平
    /// </summary>
    public class Languages
    {
        // 语言名称
        public string languageName { get; set; }

        // 语言水平
        public string name { get; set; }
    }
}
