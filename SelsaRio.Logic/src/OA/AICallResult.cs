using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelsaRio.Logic.OA
{
    /// <summary>Reply of aicallapi/partner/query/jobResult: data.jobs.list, one item per called number.</summary>
    public class AICallResultRootObject
    {
        [JsonProperty("data")]
        public AICallResultData Data { get; set; }
    }

    public class AICallResultData
    {
        [JsonProperty("jobs")]
        public AICallJobs Jobs { get; set; }
    }

    public class AICallJobs
    {
        [JsonProperty("list")]
        public List<JobItem> List { get; set; }
    }

    /// <summary>A call job: its overall status and its latest call.</summary>
    public class JobItem
    {
        [JsonProperty("statusName")]
        public string StatusName { get; set; }

        [JsonProperty("latestTask")]
        public LatestTaskItem LatestTask { get; set; }
    }

    /// <summary>The latest call: status, start (ms since 1970, UTC), duration in ms and the tags it hit.</summary>
    public class LatestTaskItem
    {
        [JsonProperty("statusName")]
        public string StatusName { get; set; }

        [JsonProperty("callTime")]
        public long CallTime { get; set; }

        [JsonProperty("callDuration")]
        public long CallDuration { get; set; }

        [JsonProperty("extras")]
        public List<ExtraItem> Extras { get; set; }
    }

    /// <summary>A tag of the call, e.g. 人选意向, 对职位兴趣度, 客户应答.</summary>
    public class ExtraItem
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>Reply listing the variable scripts (data: the scripts).</summary>
    public class AICallScriptVariableResultList
    {
        [JsonProperty("data")]
        public List<ScriptVariableResultList> Data { get; set; }
    }

    public class ScriptVariableResultList
    {
        public int id { get; set; }
        public string scriptId { get; set; }
        public string scriptName { get; set; }
        public string instanceId { get; set; }
    }
}
