/*
 * Another candidate-record variant. Its member list matches basic_candidatemorefield, with two
 * differences: gender is a bool, and educationexperiences holds basic_experiencesedu rather than
 * basic_experiences. Like the other candidate classes it is pure data, and its constructor creates
 * only owner, addedBy and company, leaving the other nested references and lists null. Because
 * gender is a bool, a numeric gender from basic_candidate, for example 1 or 2, has no direct
 * equivalent here, and any conversion must decide itself which numbers map to true.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    public class basic_candidatemorefieldjiaxun
    {
        /// <summary>
        /// Creates only owner, addedBy and company; reading current, status or either experience
        /// list on a new instance needs a null check first.
        /// </summary>
        public basic_candidatemorefieldjiaxun()
        {
            owner = new basic_owner();
            addedBy = new basic_addedBy();
            company = new basic_company();
        }
        public int experience_count { get; set; }
        public Option industry { get; set; }
        public Option function { get; set; }
        /// <summary>
        /// folders, tags and ext1 to ext6 are public fields created by their initialisers, so a new
        /// instance has them non-null, and reflection over properties alone skips them.
        /// </summary>
        public List<string> folders = new List<string>();
        public int customFolder { get; set; }
        public string customFolderString { get; set; }
        public basic_ext ext5 = new basic_ext();
        public int floating_out_count { get; set; }
        public basic_ext ext3 = new basic_ext();
        public basic_ext ext2 = new basic_ext();
        public int note_count { get; set; }
        public int shortlist_count { get; set; }
        public basic_ext ext1 = new basic_ext();
        public bool islimited { get; set; }
        public basic_share share { get; set; }
        public bool dayNull { get; set; }
        public basic_owner owner { get; set; }
        public int attachment_count { get; set; }
        public basic_city city2 { get; set; }
        public object english_level { get; set; }
        public basic_ext ext4 = new basic_ext();
        public basic_city city1 { get; set; }
        public string email2 { get; set; }
        public int id { get; set; }
        public string email1 { get; set; }
        public basic_ext ext6 = new basic_ext();
        public List<string> tags = new List<string>();
        public basic_city city { get; set; }
        public string citybm { get; set; }
        public string citymc { get; set; }
        public object education { get; set; }
        public string title { get; set; }
        public bool inrequest { get; set; }
        public int email_count { get; set; }
        public basic_current current { get; set; }
        public object source { get; set; }
        public basic_location location { get; set; }
        public string dateOfBirth { get; set; }
        public string englishName { get; set; }
        public string type { get; set; }
        public string email { get; set; }
        public basic_status status { get; set; }
        public string lastUpdate { get; set; }
        public string dateAdded { get; set; }
        public basic_company company { get; set; }
        public bool monthNull { get; set; }
        public basic_addedBy addedBy { get; set; }
        public string chineseName { get; set; }
        /// <summary>
        /// experiences and educationexperiences start null; educationexperiences takes the edu
        /// entry type here, unlike basic_candidatemorefield.
        /// </summary>
        public List<basic_experiences> experiences { get; set; }
        public List<basic_experiencesedu> educationexperiences { get; set; }
        /// <summary>
        /// linkedin is object here, as in basic_candidatemorefield, but a string in
        /// basic_candidate.
        /// </summary>
        public object linkedin { get; set; }
        public string address { get; set; }
        public string nationality { get; set; }
        public string nationalityText { get; set; }
        public string school { get; set; }
        public bool is_deleted { get; set; }
        public int todo_count { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// A bool gender can hold only two states, and an unset value reads as false, not as
        /// missing.
        /// </summary>
        public bool gender { get; set; }
        public int floating_in_count { get; set; }
        public string lastUpdateDate { get; set; }
        public string rdate { get; set; }
        /// <summary>
        /// annualSalary is an int, so 0 stands for both unset and zero.
        /// </summary>
        public int annualSalary { get; set; }
        public string mobile1 { get; set; }
        public string mobile2 { get; set; }
        public string sourceFrom { get; set; }
        public string lastNote { get; set; }
        public bool mfc { get; set; }
        public string A0110 { get; set; }
        public string PX1 { get; set; }

        public string functionbm { get; set; }
        public string functionmc { get; set; }
        public string industrybm { get; set; }
        public string industrymc { get; set; }
        public string advantage { get; set; }
        public string recommend { get; set; }
        public string dept { get; set; }
        public string qq { get; set; }
        public int isattentioned { get; set; }
        /// <summary>
        /// moref1 to moref15 are strings and moref16 is an int, matching basic_candidatemorefield
        /// member for member.
        /// </summary>
        public string moref1 { get; set; }
        public string moref2 { get; set; }
        public string moref3 { get; set; }
        public string moref4 { get; set; }
        public string moref5 { get; set; }
        public string moref6 { get; set; }
        public string moref7 { get; set; }
        public string moref8 { get; set; }
        public string moref9 { get; set; }
        public string moref10 { get; set; }
        public string moref11 { get; set; }
        public string moref12 { get; set; }
        public string moref13 { get; set; }
        public string moref14 { get; set; }
        public string moref15 { get; set; }
        public int moref16 { get; set; }
        public string f3 { get; set; }
        public string weixin { get; set; }
        public string idcard { get; set; }
        /// <summary>
        /// lastpid and lastpname are stored separately, with nothing here linking the name to the
        /// id.
        /// </summary>
        public int lastpid { get; set; }
        public string lastpname { get; set; }
        public string subject { get; set; }
        /// <summary>
        /// ishare is an int rather than a bool, so any integer is accepted.
        /// </summary>
        public int ishare { get; set; }
    }
}
