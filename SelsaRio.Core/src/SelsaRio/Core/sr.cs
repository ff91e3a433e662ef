namespace SelsaRio.Core
{
    /// <summary>
    /// A remark with who changed it and when, plus the success flag.
    /// </summary>
    public class sr<T1, T2, T3, T4>
    {
        public sr(T1 status, T2 remark, T3 modifyuser, T4 modifydate)
        {
            this.status = status;
            this.remark = remark;
            this.modifyuser = modifyuser;
            this.modifydate = modifydate;
        }

        public T1 status { get; set; }
        public T2 remark { get; set; }
        public T3 modifyuser { get; set; }
        public T4 modifydate { get; set; }
    }
}
