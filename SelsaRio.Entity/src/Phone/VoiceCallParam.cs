/*
 * Holds the parameters of a voice-call request for JSON serialization with Newtonsoft.Json. The
 * first eight properties wrap private fields and carry JsonProperty names, so CallerNbr, for
 * example, is written as callerNbr. The last four are auto-properties already named the way they
 * appear in JSON.
 */
using Newtonsoft.Json;

namespace SelsaRio.Entity.Phone
{
    /// <summary>
    /// With no access modifier the class is internal, so it can be used only inside this assembly.
    /// </summary>
    class VoiceCallParam
    {
        /// <summary>
        /// 主叫号码
        /// </summary>
        [JsonProperty(PropertyName = "callerNbr")]
        public string CallerNbr { get => callerNbr;  set => callerNbr = value; }
        /// <summary>
        /// 被叫号码
        /// </summary>
        [JsonProperty(PropertyName = "calleeNbr")]
        public string CalleeNbr { get => calleeNbr; set => calleeNbr = value; }
        /// <summary>
        /// 绑定号码
        /// </summary>
        [JsonProperty(PropertyName = "bindNbr")]
        public string BindNbr { get => bindNbr; set => bindNbr = value; }
        /// <summary>
        /// 录音开关标记
        /// </summary>
        [JsonProperty(PropertyName = "recordFlag")]
        public string RecordFlag { get => recordFlag; set => recordFlag = value; }
        /// <summary>
        /// 是否允许提示音
        /// </summary>
        [JsonProperty(PropertyName = "recordHintTone")]
        public string RecordHintTone { get => recordHintTone; set => recordHintTone = value; }
        /// <summary>
        /// 资费接收URL的地址
        /// </summary>
        [JsonProperty(PropertyName = "feeUrl")]
        public string FeeUrl { get => feeUrl; set => feeUrl = value; }
        /// <summary>
        /// 状态接收URL地址
        /// </summary>
        [JsonProperty(PropertyName = "statusUrl")]
        public string StatusUrl { get => statusUrl; set => statusUrl = value; }
        /// <summary>
        /// 透传数据
        /// </summary>
        [JsonProperty(PropertyName = "userData")]
        public string UserData { get => userData; set => userData = value; }
        /// <summary>
        /// Without JsonProperty these keep their member names as written, such as displayNbr.
        /// </summary>
        public string displayNbr { get; set; }
        public string displayCalleeNbr { get; set; }
        public string waitVoice { get; set; }
        public string calleeMedia { get; set; }

        /// <summary>
        /// Newtonsoft.Json skips private fields by default, so each value is written once, under
        /// its property's attribute name.
        /// </summary>
        private string callerNbr;
        private string calleeNbr;
        private string bindNbr;
        /// <summary>
        /// Both flags are strings, so their values are sent as text.
        /// </summary>
        private string recordFlag;
        private string recordHintTone;
        private string feeUrl;
        private string statusUrl;
        private string userData;
    }
}
