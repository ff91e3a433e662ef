/*
 * Carries one call record: session ID, caller and callee numbers, answer and end times, recording
 * flag and download URL, total duration, record creation time, direction, and Callmin. Every value
 * but Callmin is kept as a string exactly as set, so any parsing of times or durations is left to
 * the code that reads them. Properties pass straight through to their fields.
 */
namespace SelsaRio.Logic
{
    /// <summary>
    /// Internal plain holder with no constructor logic; unset string fields stay null and Callmin
    /// stays 0.
    /// </summary>
    class RecordParam
    {
        /// <summary>唯一标识呼叫会话</summary>
        private string sessionId;

        /// <summary>主叫号码</summary>
        private string callerNum;

        /// <summary>被叫号码</summary>
        private string calleeNum;

        /// <summary>被叫挂机时间</summary>
        private string callEndTime;

        /// <summary>呼叫前转成功时间</summary>
        private string fwdAnswerTime;

        /// <summary>外呼接通时间</summary>
        private string callOutAnswerTime;

        /// <summary>录音文件下载标识</summary>
        private string recordFlag;

        /// <summary>录音文件下载地址</summary>
        private string recordFileDownloadUrl;

        /// <summary>呼叫总时长</summary>
        private string duration;

        /// <summary>话单时间 长几天的(yyyyMMddHHmmss)</summary>
        private string createTime;

        /// <summary>呼叫方向</summary>
        private string direction;

        /// <summary>
        /// The only numeric field and the only one without a summary; nothing in this class derives
        /// it from the other fields, so it holds only what a caller assigns.
        /// </summary>
        private long callmin;

        public string SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        public string CallerNum
        {
            get { return callerNum; }
            set { callerNum = value; }
        }


        public string CalleeNum
        {
            get { return calleeNum; }
            set { calleeNum = value; }
        }

        public string CallEndTime
        {
            get { return callEndTime; }
            set { callEndTime = value; }
        }


        public string FwdAnswerTime
        {
            get { return fwdAnswerTime; }
            set { fwdAnswerTime = value; }
        }

        public string CallOutAnswerTime
        {
            get { return callOutAnswerTime; }
            set { callOutAnswerTime = value; }
        }

        public string RecordFlag
        {
            get { return recordFlag; }
            set { recordFlag = value; }
        }

        public string RecordFileDownloadUrl
        {
            get { return recordFileDownloadUrl; }
            set { recordFileDownloadUrl = value; }
        }

        public string Duration
        {
            get { return duration; }
            set { duration = value; }
        }


        /// <summary>
        /// The text is stored unparsed, so a value not in the 14-digit form is accepted as is.
        /// </summary>
        public string CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }



        public long Callmin
        {
            get { return callmin; }
            set { callmin = value; }
        }
    }
}
