/*
 * Models a candidate record and the nested shapes it uses for page output. Candidate combines
 * counts, contact details, Owner entries for owner and addedBy, a company and experience rows.
 * Several members are typed object yet start with concrete instances, such as the ext slots
 * holding ext and current.client holding client. They keep that shape until another value replaces
 * them. Folder nests children of its own type and uses string ids, unlike Candidate.folders, which
 * lists ints.
 */
using SelsaRio.Entity.OA;
using System;
using System.Collections.Generic;

namespace SelsaRio.Entity.PageModels

{
    public class Tag
    {
        public int id { get; set; }

        public string value { get; set; }
    }

    public class Owner
    {
        public string englishName { get; set; }

        public string chineseName { get; set; }

        public int id { get; set; }
    }

    /// <summary>
    /// children and share come from field initializers, so both start empty rather than null;
    /// endmark and colorder start at 0.
    /// </summary>
    public class Folder
    {
        public int count { get; set; }

        public List<Folder> children = new List<Folder>();

        /// <summary>
        /// This dateAdded is a DateTime, unlike folder_folder.dateAdded, which is a string, so an
        /// unset value here is DateTime.MinValue.
        /// </summary>
        public DateTime dateAdded { get; set; }

        public string name { get; set; }

        public string external_type { get; set; }

        public string id { get; set; }

        public string permission { get; set; }

        /// <summary>
        /// List&lt;object&gt; accepts entries of any type with no check.
        /// </summary>
        public List<object> share = new List<object>();

        public string parent_id { get; set; }

        public int endmark { get; set; }

        public Owner user { get; set; }

        public string label { get; set; }

        public int order { get; set; }

        public int colorder { get; set; }

    }

   

    /// <summary>
    /// The three industry members are object, unlike client.industry, which uses the typed industry
    /// class.
    /// </summary>
    public class company
    {
        public string name { get; set; }

        public string name1 { get; set; }

        public string name2 { get; set; }

        public string type { get; set; }

        public int id { get; set; }

        public int city { get; set; }

        public object industry { get; set; }

        public object industry1 { get; set; }

        public object industry2 { get; set; }
    }

    public class experience
    {
        /// <summary>
        /// is_current is typed object here but bool in current.is_current, so this one can carry a
        /// value of any type, including null.
        /// </summary>
        public object is_current { get; set; }

        public string company_name { get; set; }

        public string title { get; set; }

        public string company_industry { get; set; }

        public string start { get; set; }

        public string end { get; set; }

        public string company_city { get; set; }
    }

    public class client
    {
        public object city { get; set; }

        public string name { get; set; }

        public string name2 { get; set; }

        public string name1 { get; set; }

        public string type { get; set; }

        public int id { get; set; }

        public industry industry { get; set; }
    }

    public class industry
    {
        public int id { get; set; }

        public string name { get; set; }
    }

    public class Candidate
    {
        

        public string experience_count { get; set; }
        public List<int> folders = new List<int>();

        public Option status { get; set; }

        public int note_count { get; set; }

        public int shortlist_count { get; set; }

        public int attachment_count { get; set; }

        /// <summary>
        /// dayNull and monthNull are bools. The string monthnull further down is a separate member,
        /// since C# names are case-sensitive.
        /// </summary>
        public bool dayNull { get; set; }

        public List<string> tags = new List<string>();

        public bool monthNull { get; set; }

        public bool inrequest { get; set; }

        public Owner owner { get; set; }

        public Option english_level { get; set; }

        public Option education { get; set; }

        public string email2 { get; set; }

        public int id { get; set; }

        public string email1 { get; set; }

        public Tree city { get; set; }

        public string title { get; set; }

        public bool islimited { get; set; }

        public string source { get; set; }

        public string dateOfBirth { get; set; }

        public string englishName { get; set; }

        public string type { get; set; }

        public string email { get; set; }

        public Option function { get; set; }

        public string lastUpdate { get; set; }

        public string dateAdded { get; set; }

        public int email_count { get; set; }

        public company company { get; set; }

        public string monthnull { get; set; }

        public Owner addedBy { get; set; }

        public string chineseName { get; set; }

        public string linkedin { get; set; }

        public string address { get; set; }

        public string nationality { get; set; }

        public Option function1 { get; set; }

        public string school { get; set; }

        public Option function2 { get; set; }

        public int todo_count { get; set; }

        public string mobile { get; set; }

        public bool gender { get; set; }

        public Tree industry { get; set; }

        public string lastUpdateDate { get; set; }

        public object annualSalary { get; set; }

        public string mobile1 { get; set; }

        public string mobile2 { get; set; }

        /// <summary>
        /// Each ext slot is declared object but starts as a new ext whose field and value are null,
        /// until another object is assigned.
        /// </summary>
        public object ext = new ext();

        public object ext1 = new ext();

        public object ext2 = new ext();

        public object ext3 = new ext();

        public object ext4 = new ext();

        public object ext5 = new ext();

        public object ext6 = new ext();

        /// <summary>
        /// Unlike the list fields in this class, experiences has no initializer, so it is null
        /// until assigned.
        /// </summary>
        public List<experience> experiences { get; set; }

        public List<string> badInfo = new List<string>();

        public List<string> goodInfo = new List<string>();

        public int simple { get; set; }

        public int floating_out_count { get; set; }

        public int floating_in_count { get; set; }

        /// <summary>
        /// current and location are object with no initializer and start null, even though classes
        /// named current and location are declared below.
        /// </summary>
        public object current { get; set; }

        public object location { get; set; }

        public string lastNote { get; set; }
    }

    public class ext
    {
        public object field { get; set; }

        public object value { get; set; }
    }

    public class location
    {
        public int id { get; set; }

        public string name { get; set; }
    }

    public class current
    {
        /// <summary>
        /// client is declared object but pre-set to a new client, so it is non-null on a new
        /// instance.
        /// </summary>
        public object client = new client();

        public object function { get; set; }

        public object function1 { get; set; }

        public object function2 { get; set; }

        public object end { get; set; }

        public object start { get; set; }

        public string title { get; set; }

        public bool is_current { get; set; }
        /// <summary>
        /// candidate_id is an int, matching Candidate.id.
        /// </summary>
        public int candidate_id { get; set; }

        public int id { get; set; }
    }
}
