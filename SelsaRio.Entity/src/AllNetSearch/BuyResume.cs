using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Business parameters of the "buy resume" call; serialized to JSON before signing.
    /// </summary>
    public class BuyResume
    {
        [JsonProperty(PropertyName = "resumeId")]
        public int ResumeId { get; set; }
        [JsonProperty(PropertyName = "returnContact")]
        public bool ReturnContact { get; set; }
    }
}
