/*
 * Describes one work-experience entry: company, position, industry, salary, summary, and start and
 * end dates, all kept as strings. Each property has a JsonProperty attribute, so Json.NET reads
 * and writes it under the camel-case key, e.g. companyName, rather than the PascalCase property
 * name.
 */
using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    public class workExpList
    {
        private string companyName;
        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }
        /// <summary>
        /// Dates are strings, not DateTime, so no format is checked on set and any text that
        /// arrives is stored as is.
        /// </summary>
        private string endDate;
        [JsonProperty(PropertyName = "endDate")]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        private string industry ;
        [JsonProperty(PropertyName = "industry")]
        public string Industry
        {
            get { return industry; }
            set { industry = value; }
        }
        private string position;
        [JsonProperty(PropertyName = "position")]
        public string Position
        {
            get { return position; }
            set { position = value; }
        }
        private string startDate;
        [JsonProperty(PropertyName = "startDate")]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        /// <summary>
        /// Salary is also text, so units or ranges in the source survive unchanged but can't be
        /// compared as numbers here.
        /// </summary>
        private string salary;
        [JsonProperty(PropertyName = "salary")]
        public string Salary
        {
            get { return salary; }
            set { salary = value; }
        }
        private string summary;
        [JsonProperty(PropertyName = "summary")]
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }
    }
}
