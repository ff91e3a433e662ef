/*
 * Plain data classes that describe a candidate record and the smaller records nested inside it:
 * owner and adder, client company, current and past positions, education and project entries,
 * status and location. The file also holds a few standalone shapes, such as a name/count pair, a
 * status/data response and an all-string set of interview and salary fields. None of the classes
 * holds logic. basic_candidate ties the others together by holding references and lists of them.
 * basic_current and basic_experiences both point at basic_client, which points at basic_city and
 * basic_industry. Some members are public fields with initialisers rather than auto-properties, so
 * code that walks only properties by reflection will not see them.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// A type/value pair held by basic_candidate.share; the basic_candidate constructor does not
    /// create one, so share stays null until something assigns it.
    /// </summary>
    public class basic_share
    {
        public string type { get; set; }
        public int value { get; set; }
    }
    /// <summary>
    /// Has the same three members as basic_addedBy but is a separate type, so an instance of one
    /// cannot be assigned to the other without copying each member.
    /// </summary>
    public class basic_owner
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }
    /// <summary>
    /// Pairs a field name with a value typed as object, so a reader must check value for null and
    /// cast or convert it to whatever type was stored; basic_candidate holds six of these as ext1
    /// to ext6.
    /// </summary>
    public class basic_ext
    {
        public string field { get; set; }
        public object value { get; set; }
    }
    /// <summary>
    /// Holds three independent basic_function references and its own client; start and end are
    /// plain strings, and nothing here parses them or checks that start comes before end.
    /// </summary>
    public class basic_current
    {
        public basic_function function { get; set; }
        public basic_function function1 { get; set; }
        public basic_function function2 { get; set; }
        public string end { get; set; }
        public string title { get; set; }
        public string start { get; set; }
        public basic_client client { get; set; }
        public bool is_current { get; set; }
        public int candidate_id { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// A node in a tree of functions: parent_id is a string kept apart from the children list, and
    /// nothing here keeps a child's parent_id in step with the list it sits in.
    /// </summary>
    public class basic_function
    {
        public string id { get; set; }
        public string name { get; set; }
        public int count { get; set; }
        public string parent_id { get; set; }
        public int order { get; set; }
        /// <summary>
        /// Public field rather than a property; it starts as an empty list, so children can be
        /// added to a new node at once, and it only becomes null if something reassigns it.
        /// </summary>
        public List<basic_function> children = new List<basic_function>();
    }
    /// <summary>
    /// industry, industry1, industry2 and city are four separate references, all null on a new
    /// instance, so each needs its own null check before use.
    /// </summary>
    public class basic_client
    {
        public basic_city city { get; set; }
        public string name { get; set; }
        public basic_industry industry { get; set; }
        public basic_industry industry2 { get; set; }
        public string name2 { get; set; }
        public string name1 { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public basic_industry industry1 { get; set; }
    }
    public class basic_city
    {
        public int id { get; set; }
        public string name { get; set; }
    }
    public class basic_industry
    {
        public int id { get; set; }
        public string name { get; set; }
    }
    /// <summary>
    /// data is typed as object, so a caller must already know the real type behind it and cast to
    /// it; status is a plain flag with no error detail beside it.
    /// </summary>
    public class ChatResponse
    {
        public bool status { get; set; }
        public object data { get; set; }
    }
    public class basic_location
    {
        public int id { get; set; }
        public string name { get; set; }
    }
    /// <summary>
    /// zh_CN and en_US are separate string properties named after locale codes, so a caller picks
    /// one explicitly, and nothing here falls back from one to the other when one is empty.
    /// </summary>
    public class basic_status
    {
        public string code { get; set; }
        public string zh_CN { get; set; }
        public string color { get; set; }
        public bool is_buildin { get; set; }
        public string value { get; set; }
        public int order { get; set; }
        public string ext { get; set; }
        public string en_US { get; set; }
        public string type { get; set; }
        public int id { get; set; }
    }
    /// <summary>
    /// Unlike basic_client, city and the three industry members are plain ints with cityMC and
    /// industryMC as separate strings beside them; nothing links the number to its string, so
    /// changing one leaves the other as it was.
    /// </summary>
    public class basic_company
    {
        public int city { get; set; }
        public string cityMC { get; set; }
        public string name { get; set; }
        public int industry { get; set; }
        public string industryMC { get; set; }
        public int industry2 { get; set; }
        public string name2 { get; set; }
        public string name1 { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public int industry1 { get; set; }
    }
    public class basic_addedBy
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// Shares start, end, title, client, is_current, candidate_id and id with basic_current and
    /// adds dept, description, f6 to f15, report, subordinate and leaveReason; dates stay strings
    /// with no parsing here.
    /// </summary>
    public class basic_experiences
    {
        public string end { get; set; }
        public string title { get; set; }
        public string dept { get; set; }
        public string start { get; set; }
        public basic_client client { get; set; }
        public bool is_current { get; set; }
        public int candidate_id { get; set; }
        public int id { get; set; }

        public string description { get; set; }
        public string f6 { get; set; }
        public string f7 { get; set; }
        public string f8 { get; set; }
        public string f9 { get; set; }
        public string f10 { get; set; }
        public string f11 { get; set; }
        public string f12 { get; set; }
        public string f13 { get; set; }
        public string f14 { get; set; }
        public string f15 { get; set; }

        public string report { get; set; }
        public string subordinate { get; set; }
        public string leaveReason { get; set; }
    }
    /// <summary>
    /// Starts like basic_experiences but adds company_name and f6mc and has only f6 to f8 and f10
    /// to f12, with no f9, so an instance of one class cannot stand in for the other.
    /// </summary>
    public class basic_experiencesedu
    {
        public string end { get; set; }
        public string title { get; set; }
        public string dept { get; set; }
        public string start { get; set; }
        public basic_client client { get; set; }
        public bool is_current { get; set; }
        public int candidate_id { get; set; }
        public int id { get; set; }
        public string description { get; set; }

        public string company_name { get; set; }
        public string f6 { get; set; }
        public string f6mc { get; set; }
        public string f7 { get; set; }
        public string f8 { get; set; }
        public string f10 { get; set; }
        public string f11 { get; set; }
        public string f12 { get; set; }
    }
    /// <summary>
    /// A flat entry with no client and no candidate_id, unlike the other two experience classes, so
    /// it carries no link back to a candidate by itself.
    /// </summary>
    public class basic_experiencesproject
    {
        public int id { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public bool is_current { get; set; }
        public string project_name { get; set; }
        public string title { get; set; }
        public string description { get; set; }
    }
    /// <summary>
    /// A name and integer pair; nothing here keeps groupname values unique across a list of these.
    /// </summary>
    public class groupcount
    {
        public string groupname { get; set; }
        public int groupvalue { get; set; }
    }
    /// <summary>
    /// All eight members are strings, including expectSalary, while basic_candidate.expectSalary is
    /// an int, so moving a value such as "20k" across needs a conversion that fails on text that is
    /// not a number.
    /// </summary>
    public class basic_cvsentother
    {
        public string interviewTime { get; set; }
        public string onboardTime { get; set; }
        public string salary { get; set; }
        public string marrySituation { get; set; }
        public string reason { get; set; }
        public string others { get; set; }
        public string advantage { get; set; }
        public string expectSalary { get; set; }
    }
    /// <summary>
    /// The central record: alongside scalar columns it holds references to most of the classes
    /// above, and several facts appear twice, as an object and as flat strings, which this class
    /// does not keep in step.
    /// </summary>
    public class basic_candidate
    {
        /// <summary>
        /// Only owner, addedBy and company are created here, so owner.id can be read on a new
        /// instance without a null check; share, status, current, location, the three city
        /// references and the three experience lists all start null.
        /// </summary>
        public basic_candidate()
        {
            owner = new basic_owner();
            addedBy = new basic_addedBy();
            company = new basic_company();
        }
        public int experience_count { get; set; }
        /// <summary>
        /// industry and function sit beside the flat industrybm/industrymc and
        /// functionbm/functionmc strings; setting one does not update the other.
        /// </summary>
        public Option industry { get; set; }
        public Option function { get; set; }
        /// <summary>
        /// Public field, not a property; starts as an empty list rather than null.
        /// </summary>
        public List<string> folders = new List<string>();
        public int customFolder { get; set; }
        public string customFolderString { get; set; }
        /// <summary>
        /// ext1 to ext6 are public fields, each created as an empty basic_ext by its initialiser,
        /// so ext5.field can be read on a new instance without a null check.
        /// </summary>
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
        /// <summary>
        /// english_level, education and source are typed as object, so a reader has to cast them to
        /// whatever type was stored.
        /// </summary>
        public object english_level { get; set; }
        public basic_ext ext4 = new basic_ext();
        public basic_city city1 { get; set; }
        public string email2 { get; set; }
        public int id { get; set; }
        public string md5id { get; set; }
        public string email1 { get; set; }
        public basic_ext ext6 = new basic_ext();
        /// <summary>
        /// Public field like folders; starts empty, so tags.Add works on a new instance.
        /// </summary>
        public List<string> tags = new List<string>();
        /// <summary>
        /// city, city1 and city2 are three independent references, all null until set, and
        /// citybm/citymc hold flat strings beside them that are not kept in step with any of the
        /// three.
        /// </summary>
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
        /// All three experience lists start null because neither the constructor nor an initialiser
        /// creates them, so iterating them on a new instance throws until they are assigned.
        /// </summary>
        public List<basic_experiences> experiences { get;set; }
        public List<basic_experiencesedu> educationexperiences { get; set; }
        public List<basic_experiencesproject> projectexperiences { get; set; }
        public string linkedin { get; set; }
        public string maimai { get; set; }
        public string zhihu { get; set; }
        public string bilibili { get; set; }
        public string weibo { get; set; }
        public string personal { get; set; }
        public string address { get; set; }
        public string nationality { get; set; }
        public string nationalityText { get; set; }
        public string school { get; set; }
        public bool is_deleted { get; set; }
        public int todo_count { get; set; }
        public string score { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// gender is an int here and in two of the variant classes, but a bool in
        /// basic_candidatemorefieldjiaxun, so a value such as 2 cannot be carried over to that
        /// class unchanged.
        /// </summary>
        public int gender { get; set; }
        public int floating_in_count { get; set; }
        public string lastUpdateDate { get; set; }
        public string rdate { get; set; }
        /// <summary>
        /// annualSalary and expectSalary are ints, so a missing value reads as 0 rather than null
        /// and cannot be told apart from a real zero.
        /// </summary>
        public int annualSalary { get; set; }
        public int expectSalary { get; set; }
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
        /// <summary>
        /// isattentioned and ishare are ints rather than bools, so any non-zero value is possible
        /// and nothing here restricts them to 0 and 1.
        /// </summary>
        public int isattentioned { get; set; }


        public string f3 { get; set; }
        public string weixin { get; set; }
        public int ishare { get; set; }
        public string marrysituation { get; set; }
        public string account { get; set; }
        public int fcnt { get; set; }
        public string rctitle { get; set; }
        public int mapcnt { get; set; }
    }

    
   
}
