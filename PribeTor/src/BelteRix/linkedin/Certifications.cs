/*
 * Holds one certification entry as settable strings: issuing authority, localized start and end
 * dates, license number and name.
 */
namespace BelteRix.linkedin
{
    public class Certifications
    {
        public string authority { get; set; }
        public string i18nEndDate { get; set; }
        public string i18nStartDate { get; set; }
        public string licenseNumber { get; set; }
        public string name { get; set; }
    }
}
