using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Business parameters of the "resume detail" call; serialized to JSON before signing.
    /// </summary>
    public class ResumeParam
    {
        [JsonProperty(PropertyName = "resumeId")]
        public int ResumeId { get; set; }
        [JsonProperty(PropertyName = "withContact")]
        public bool WithContact { get; set; }
    }
}
