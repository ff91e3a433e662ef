/*
 * Holds what was read out of a résumé file before it is saved as a candidate: text fields, a
 * decimal salary, city and location objects and three experience lists. With no constructor, every
 * reference member starts null.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// Candidate data guessed from a parsed résumé file, before it is saved as a candidate.
    /// </summary>
    public class file_guess
    {
        public string chineseName { get; set; }
        public string englishName { get; set; }
        public string gender { get; set; }
        public string dateOfBirth { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string education { get; set; }
        public string school { get; set; }
        public string nationality { get; set; }
        public string account { get; set; }
        public string dept { get; set; }
        public string sourceFrom { get; set; }
        public string A0110 { get; set; }
        public string PX1 { get; set; }
        public string advantage { get; set; }
        /// <summary>
        /// annualSalary is decimal here, while basic_coldcall keeps an int.
        /// </summary>
        public decimal annualSalary { get; set; }
        /// <summary>
        /// city is a basic_location object, while citybm and citymc are separate strings, so the
        /// three can be set apart from each other.
        /// </summary>
        public basic_location city { get; set; }
        public string citybm { get; set; }
        public string citymc { get; set; }
        public basic_location location { get; set; }
        public Option industry { get; set; }
        public Option function { get; set; }
        public List<basic_experiences> experiences { get; set; }
        public List<basic_experiencesedu> educationexperiences { get; set; }
        public List<basic_experiencesproject> projectexperiences { get; set; }
    }
}
