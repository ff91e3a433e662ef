/*
 * Declares plain property classes with no logic: token counts and text for a generated reply, a
 * request naming a voice file and template, a resume summary with nested location and company
 * objects, and a response wrapper split into meta and data sections.
 */
using Newtonsoft.Json;
using System.Web;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Internal and empty, so nothing outside the assembly can use it and it holds no data.
    /// </summary>
    class Ccai
    {
    }

    public class CcaiContentBean
    {
        public string finishReason { get; set; }
        public int inputTokens { get; set; }
        public int outputTokens { get; set; }
        public string text { get; set; }
        /// <summary>
        /// totalTokens is stored as given and is not computed from inputTokens and outputTokens.
        /// </summary>
        public int totalTokens { get; set; }
    }

    public class CcaiPaasTaskBean
    {
        public string fileName { get; set; }
        public string voiceUrl { get; set; }
        public string templateId { get; set; }
        public string appId { get; set; }
    }

    public class CCaiResumeBean
    {
        public string title { get; set; }
        public CcaiLocation city { get; set; }
        public string name { get; set; }
        public CcaiLocation location { get; set; }
        public string dateOfBirth { get; set; }
        public CcaiCompany company { get; set; }
        public string address { get; set; }
        public string school { get; set; }
        public string annualSalary { get; set; }
        public string marrysituation { get; set; }
        public string account { get; set; }
        public string rctitle { get; set; }
        /// <summary>
        /// tags is an array left null until assigned, so callers iterating it must check for null.
        /// </summary>
        public string[] tags { get; set; }
        public string LastNote { get; set; }
        public string Status { get; set; }
    }

    public class CcaiLocation
    {
        public string name { get; set; }
    }

    public class CcaiCompany
    {
        public string name { get; set; }
    }


    public class CcaiRootObject
    {
        public class CcaiMeta
        {
            /// <summary>
            /// meta.success is a bool while data.success below is a string, so the two flags are
            /// read differently.
            /// </summary>
            public bool success { get; set; }
            public string message { get; set; }
        }

        public class CcaiData
        {
            public CcaiDataDetail data { get; set; }
            public string requestId { get; set; }
            public string success { get; set; }
        }

        public class CcaiDataDetail
        {
            public string taskId { get; set; }
            public string taskStatus { get; set; }
            public string text { get; set; }
        }

        public CcaiMeta meta { get; set; }
        public CcaiData data { get; set; }
    }

}
