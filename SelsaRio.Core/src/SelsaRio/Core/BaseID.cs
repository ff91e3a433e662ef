namespace SelsaRio.Core
{
    /// <summary>
    /// Sign-in reply: success flag, the page to open and a message.
    /// </summary>
    public class BaseID<T1, T2, T3>
    {
        public BaseID(T1 Success, T2 Url, T3 Msg)
        {
            this.Success = Success;
            this.Url = Url;
            this.Msg = Msg;
        }

        public T1 Success { get; set; }
        public T2 Url { get; set; }
        public T3 Msg { get; set; }
    }

    /// <summary>
    /// Sign-in reply on success: flag, the page to open, the user id, the user's name and a message or token.
    /// </summary>
    public class BaseID<T1, T2, T3, T4, T5>
    {
        public BaseID(T1 Success, T2 Url, T3 UserID, T4 UserName, T5 Msg)
        {
            this.Success = Success;
            this.Url = Url;
            this.UserID = UserID;
            this.UserName = UserName;
            this.Msg = Msg;
        }

        public T1 Success { get; set; }
        public T2 Url { get; set; }
        public T3 UserID { get; set; }
        public T4 UserName { get; set; }
        public T5 Msg { get; set; }
    }
}
