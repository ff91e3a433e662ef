/*
 * Holds the shared settings and state of the partial PhoneLogic class: request settings for an
 * external API, four cached access-token strings, two phone lists and several counters. All the
 * tokens, lists and counters are static, so every PhoneLogic instance and thread reads and writes
 * the same values. The two delegate types give native code a way to call back into managed code.
 */
using SelsaRio.Entity;
using LsDataAccess;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Runtime.InteropServices;

namespace SelsaRio.Logic
{
    public partial class PhoneLogic : BaseLogic
    {               
        /// <summary>
        /// 必填，按照文档获取
        /// </summary>
        private string urlParam = "https://openapis.7moor.com";//请求头URL
        /// <summary>
        /// 公司标识，七陌会提供
        /// </summary>
        private string companyName = "example-company";        
        /// <summary>
        /// 必填，按照文档获取
        /// </summary>
        private string appid = "YOUR_APP_ID";//应用编号
        /// <summary>
        /// 必填，按照文档获取  appid和apptoken需要七陌会提供
        /// </summary>
        private string apptoken = "YOUR_APP_TOKEN";//应用密钥
        /// <summary>
        /// Unlike the fields below, this one is per instance and is not shared.
        /// </summary>
        public int iLongTimeMoreline = 3;

        public static int FirstDownLoadMobileListTime = 0;
        public static int FirstEliminateHardSpaceTime = 0;

        public static int phoneportisallowTimeErr = 0;
        public static int phoneportisallowTimeErr1017 = 0;
        public static int phoneportisallowTimeErrHK = 0;

        public static string _access_token = "";
        public static string _access_token0971 = "";
        public static string _access_token0571 = "";
        public static string _access_token021 = "";

        public static ArrayList alPhoneList = new ArrayList();
        public static ArrayList alPhoneList021 = new ArrayList();                

        /// <summary>
        /// The attribute lets a delegate instance be marshalled to native code as a function
        /// pointer with the platform's default calling convention. The managed delegate must be
        /// kept referenced for as long as native code may call it, or garbage collection can
        /// reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void CallBackEvent(string call_event, string ext_id, string visitor_id,string from, string to,string caller_id,int duration);//Define an unmanaged delegate (Left) function pointer used for event callback

        /// <summary>
        /// The same marshalling rules apply; ints cross as 32-bit values and strings arrive as
        /// marshalled managed strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void CallBackCdr(int callid, string call_type, int flag_id, string route, string time_start, string time_end, string cpn, string cdpn, int duration,string trunk_number,string record_file,string cdr_id);
    }
}
