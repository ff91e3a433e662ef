namespace SelsaRio.Core
{
    /// <summary>
    /// A user's outgoing mail account (SMTP server, port, sign-in and sender address).
    /// </summary>
    public class UserInfo
    {
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        public string SMTPUserName { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPUserEmail { get; set; }
    }
}
