/*
 * Holds one project-experience entry read from JSON; each JsonProperty name maps a camelCase key
 * onto its property.
 */
using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// One project-experience entry read from JSON.
    /// </summary>
    public class projectExpList
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "duty")]
        public string Duty { get; set; }
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        /// <summary>
        /// Start and end dates stay strings as sent, with no date parsing.
        /// </summary>
        [JsonProperty(PropertyName = "startDate")]
        public string StartDate { get; set; }
        [JsonProperty(PropertyName = "endDate")]
        public string EndDate { get; set; }
    }
}
