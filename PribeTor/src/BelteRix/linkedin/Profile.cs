/*
 * Collects a person's profile data in one object: personal and contact details, career
 * expectations, and lists of languages, education, positions, honors, publications,
 * certifications, projects and trainings. Every member is a plain settable property with no logic,
 * so reference-type members stay null until a caller assigns them, and readers of a list should
 * expect null as well as empty.
 */
using System.Collections.Generic;
using System.Web;

namespace BelteRix.linkedin {
    public class Profile {
        public string familiarName { get; set; }
        public string headline { get; set; }
        public string industry { get; set; }
        public List<Languages> languages { get; set; }
        public string[] skills { get; set; }
        public CareerInterests careerInterests { get; set; }
        public List<Educations> educations { get; set; }
        /// <summary>
        /// Each entry is a Positions object, which also carries the TimePeriod start and end dates.
        /// </summary>
        public List<Positions> positions { get; set; }
        public string summary { get; set; }
        public List<Honors> honors { get; set; }
        public List<Publications> publications { get; set; }
        public List<Certifications> certifications { get; set; }
        public string[] volunteer { get; set; }
        public string achievement { get; set; }
        public string gender { get; set; }
        public string serviceYear { get; set; }
        public string age { get; set; }
        public string educationalAttainment { get; set; }
        public string email { get; set; }
        public string telephone { get; set; }
        public string marital { get; set; }
        public string notRecommed { get; set; }
        /// <summary>
        /// A single company name, separate from the companyName on each Positions item.
        /// </summary>
        public string companyName { get; set; }
        public string currentIncome { get; set; }
        public string expectedIndustry { get; set; }
        public string expectedPosition { get; set; }
        public string expectedLocation { get; set; }
        public List<Project> ProjectExp { get; set; }
        public List<Training> trainings { get; set; }
        public string expectedSalary { get; set; }
        public string immediately { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string industryName { get; set; }
        public string locationName { get; set; }
    }
}
