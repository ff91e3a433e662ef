using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// One education entry read from JSON; Educationstr is filled from the Education code.
    /// </summary>
    public class educationExpList
    {
        [JsonProperty(PropertyName = "schoolName")]
        public string SchoolName { get; set; }
        [JsonProperty(PropertyName = "majorName")]
        public string MajorName { get; set; }
        [JsonProperty(PropertyName = "education")]
        public int Education { get; set; }
        public string Educationstr { get; set; }
        [JsonProperty(PropertyName = "startDate")]
        public string StartDate { get; set; }
        [JsonProperty(PropertyName = "endDate")]
        public string EndDate { get; set; }
    }
}
