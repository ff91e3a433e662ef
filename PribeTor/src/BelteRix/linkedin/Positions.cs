/*
 * Holds one job entry with company, title, location, salary and text fields; extending TimePeriod
 * gives it start and end dates both as date objects and as separate month and year strings.
 */
using System.Web;

namespace BelteRix.linkedin {
    public class Positions : TimePeriod {
        public string companyName { get; set; }
        public bool current { get; set; }
        public string displayText { get; set; }
        public string durationInMonths { get; set; }
        public string endDateMonth { get; set; }
        public string endDateYear { get; set; }
        public string location { get; set; }
        public string startDateMonth { get; set; }
        public string startDateYear { get; set; }
        public string summary { get; set; }
        public string title { get; set; }
        public string salary { get; set; }
        public string description { get; set; }
        public string locationName { get; set; }
    }
}
