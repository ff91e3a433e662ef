/*
 * Holds one candidate's resume as a plain data carrier that Newtonsoft.Json reads and writes. The
 * JSON names are fixed by the JsonProperty attributes, so renaming a C# property leaves the JSON
 * shape unchanged, but editing a PropertyName changes it. Every property passes straight through
 * to its own private field, with no validation, conversion or cross-field logic. Coded values such
 * as sex, education, work status, work type and marriage state appear twice, once as an int and
 * once as a separate description string, and nothing here keeps the two in step. The nested
 * experience lists and the contact block use other types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// 候选人Model
    /// </summary>
    public class Candidate
    {
        /// <summary>
        /// Free text. Like every string field here, it stays null when the JSON lacks the key, so
        /// callers must null-check before use.
        /// </summary>
        private string address;
        /// <summary>
        /// 地址
        /// </summary>
        [JsonProperty(PropertyName = "address")]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Kept as raw text rather than a date or a number, so whatever format the source sends
        /// passes through unchecked.
        /// </summary>
        private string arrivalTime;
        /// <summary>
        /// 最短到岗时间
        /// </summary>
        [JsonProperty(PropertyName = "arrivalTime")]
        public string ArrivalTime
        {
            get { return arrivalTime; }
            set { arrivalTime = value; }
        }
        /// <summary>
        /// Stored as a string, not a DateTime. No parsing happens here, so an empty or malformed
        /// value is accepted as is.
        /// </summary>
        private string beginWorkDate;
        /// <summary>
        /// 开始工作时间
        /// </summary>
        [JsonProperty(PropertyName = "beginWorkDate")]
        public string BeginWorkDate
        {
            get { return beginWorkDate; }
            set { beginWorkDate = value; }
        }
        /// <summary>
        /// Birth date as text. Age below is a separate field and is never computed from this one,
        /// so the two can disagree.
        /// </summary>
        private string birth;
        /// <summary>
        /// 生日
        /// </summary>
         [JsonProperty(PropertyName = "birth")]
        public string Birth
        {
            get { return birth; }
            set { birth = value; }
        }
        /// <summary>
        /// One code string, the same type as resumeDoc.CurrentArea. By contrast, the industry and
        /// expectation fields have string-array counterparts in resumeDoc.
        /// </summary>
        private string currentArea;
        /// <summary>
        /// 现居城市（子地域代码）
        /// </summary>
        [JsonProperty(PropertyName = "currentArea")]
        public string CurrentArea
        {
            get { return currentArea; }
            set { currentArea = value; }
        }
        /// <summary>
        /// A single string here, while resumeDoc.CurrentIndustry is a string array. Moving data
        /// between the two needs a join or split that this class does not define.
        /// </summary>
        private string currentIndustry;
        /// <summary>
        /// 现从事行业（子行业代码）
        /// </summary>
        [JsonProperty(PropertyName = "currentIndustry")]
        public string CurrentIndustry
        {
            get { return currentIndustry; }
            set { currentIndustry = value; }
        }
        /// <summary>
        /// Numeric code whose text form is kept separately in Educationstr. As a non-nullable int
        /// it reads 0 when the JSON omits it, which cannot be told apart from a real code 0.
        /// resumeDoc stores education as a string instead.
        /// </summary>
        private int education;
           /// <summary>
        /// 学历
        /// </summary>
        [JsonProperty(PropertyName = "education")]
        public int Education
        {
            get { return education; }
            set { education = value; }
        }
        /// <summary>
        /// Not initialized, so it is null rather than empty when the JSON has no educationExpList.
        /// Check for null before iterating.
        /// </summary>
        private List<educationExpList> educationExpList;
        /// <summary>
        /// 教育经历
        /// </summary>
         [JsonProperty(PropertyName = "educationExpList")]
        public List<educationExpList> EducationExpList
        {
            get { return educationExpList; }
            set { educationExpList = value; }
        }
        /// <summary>
        /// One string, whereas resumeDoc.ExpectAreas is a string array.
        /// </summary>
        private string expectAreas;
        /// <summary>
        /// 期望地域（子地域代码）
        /// </summary>
        [JsonProperty(PropertyName = "expectAreas")]
        public string ExpectAreas
        {
            get { return expectAreas; }
            set { expectAreas = value; }
        }
        /// <summary>
        /// One string, whereas resumeDoc.ExpectIndustries is a string array.
        /// </summary>
        private string expectIndustries;
        /// <summary>
        /// 期望行业（子行业代码）
        /// </summary>
        [JsonProperty(PropertyName = "expectIndustries")]
        public string ExpectIndustries
        {
            get { return expectIndustries; }
            set { expectIndustries = value; }
        }
        /// <summary>
        /// One string, whereas resumeDoc.ExpectPositions is a string array.
        /// </summary>
        private string expectPositions;
        /// <summary>
        /// 期望职位（子职位代码）
        /// </summary>
        [JsonProperty(PropertyName = "expectPositions")]
        public string ExpectPositions
        {
            get { return expectPositions; }
            set { expectPositions = value; }
        }
        /// <summary>
        /// An enumeration value kept as text, so the type does not restrict the allowed set and any
        /// string deserializes.
        /// </summary>
        private string expectSalary;
        /// <summary>
        /// 期望薪水（枚举）
        /// </summary>
        [JsonProperty(PropertyName = "expectSalary")]
        public string ExpectSalary
        {
            get { return expectSalary; }
            set { expectSalary = value; }
        }
        private string foreignLanguages;
        /// <summary>
        /// 语言能力
        /// </summary>
        [JsonProperty(PropertyName = "foreignLanguages")]
        public string ForeignLanguages
        {
            get { return foreignLanguages; }
            set { foreignLanguages = value; }
        }
        /// <summary>
        /// Declared long, wider than resumeDoc.ResumeId (int). An Id above 2,147,483,647 cannot be
        /// copied into that field without an explicit narrowing cast.
        /// </summary>
        private long id;
        /// <summary>
        /// 简历ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        private string lastCompany;
        /// <summary>
        /// 最近公司
        /// </summary>
        [JsonProperty(PropertyName = "lastCompany")]
        public string LastCompany
        {
            get { return lastCompany; }
            set { lastCompany = value; }
        }
        private string lastPosition;
        /// <summary>
        /// 最近职位
        /// </summary>
        [JsonProperty(PropertyName = "lastPosition")]
        public string LastPosition
        {
            get { return lastPosition; }
            set { lastPosition = value; }
        }
        private string lastSchool;
        /// <summary>
        /// 最近学校
        /// </summary>
        [JsonProperty(PropertyName = "lastSchool")]
        public string LastSchool
        {
            get { return lastSchool; }
            set { lastSchool = value; }
        }
        private string major;
        /// <summary>
        /// 专业
        /// </summary>
        [JsonProperty(PropertyName = "major")]
        public string Major
        {
            get { return major; }
            set { major = value; }
        }
        private string name;
        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string nativePlace;
        /// <summary>
        /// 籍贯地区（子地域代码）
        /// </summary>
          [JsonProperty(PropertyName = "nativePlace")]
        public string NativePlace
        {
            get { return nativePlace; }
            set { nativePlace = value; }
        }
        private string personal;
        /// <summary>
        /// 个人评价
        /// </summary>
          [JsonProperty(PropertyName = "personal")]
        public string Personal
        {
            get { return personal; }
            set { personal = value; }
        }
        /// <summary>
        /// Not initialized, so it is null, not empty, when the key is absent.
        /// </summary>
        private List<projectExpList> projectExpList;
        /// <summary>
        /// 项目经历
        /// </summary>
          [JsonProperty(PropertyName = "projectExpList")]
        public List<projectExpList> ProjectExpList
        {
            get { return projectExpList; }
            set { projectExpList = value; }
        }
        /// <summary>
        /// Text, while resumeDoc.ResumeLastUpdate is a DateTime, so converting between them needs
        /// parsing or formatting.
        /// </summary>
        private string resumeLastUpdate;
        /// <summary>
        /// 简历最后更新时间
        /// </summary>
          [JsonProperty(PropertyName = "resumeLastUpdate")]
        public string ResumeLastUpdate
        {
            get { return resumeLastUpdate; }
            set { resumeLastUpdate = value; }
        }
        /// <summary>
        /// Numeric code with Sexstr as its text form. A JSON null here cannot become an int, so
        /// Json.NET throws rather than defaulting to 0. resumeDoc keeps sex as a string.
        /// </summary>
        private int sex;
        /// <summary>
        /// 性别（数字）
        /// </summary>
          [JsonProperty(PropertyName = "sex")]
        public int Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        /// <summary>
        /// Uses the same workExpList element type as resumeDoc.WorkExp, so entries can move between
        /// the two without conversion. It is null when the key is absent.
        /// </summary>
        private List<workExpList> workExpList;
        /// <summary>
        /// 工作经历
        /// </summary>
          [JsonProperty(PropertyName = "workExpList")]
        public List<workExpList> WorkExpList
        {
            get { return workExpList; }
            set { workExpList = value; }
        }
        /// <summary>
        /// Numeric code with WorkStatusstr as its text form; it reads 0 when missing from the JSON.
        /// </summary>
        private int workStatus;
        /// <summary>
        /// 求职状态（数字）
        /// </summary>
          [JsonProperty(PropertyName = "workStatus")]
        public int WorkStatus
        {
            get { return workStatus; }
            set { workStatus = value; }
        }
        /// <summary>
        /// Numeric code with WorkTypestr as its text form; it reads 0 when missing from the JSON.
        /// </summary>
        private int workType;
        /// <summary>
        /// 求职类型（枚举）
        /// </summary>
          [JsonProperty(PropertyName = "workType")]
        public int WorkType
        {
            get { return workType; }
            set { workType = value; }
        }
        /// <summary>
        /// Stored as int, while resumeDoc.WorkedYears is a string, so copying between them needs
        /// parsing or formatting.
        /// </summary>
        private int workedYearsMeanly;
        /// <summary>
        /// 从事工作年限（数字）
        /// </summary>
          [JsonProperty(PropertyName = "workedYearsMeanly")]
        public int WorkedYearsMeanly
        {
            get { return workedYearsMeanly; }
            set { workedYearsMeanly = value; }
        }
        /// <summary>
        /// Numeric code with MarryStatestr as its text form; it reads 0 when missing from the JSON.
        /// </summary>
        private int marryState;
        /// <summary>
        /// 婚姻状态（数字）
        /// </summary>
         [JsonProperty(PropertyName = "marryState")]
        public int MarryState
        {
            get { return marryState; }
            set { marryState = value; }
        }
        /// <summary>
        /// Internal, so code outside this assembly cannot read or set it. Json.NET still serializes
        /// and deserializes it, because a JsonProperty attribute opts a non-public member in.
        /// </summary>
        private Contact contact;
        /// <summary>
        /// 联系方式（列表）
        /// </summary>
        [JsonProperty(PropertyName = "contact")]
        internal Contact Contact
        {
            get { return contact; }
            set { contact = value; }
        }
        /// <summary>
        /// Display text set independently of Sex. Assigning one never updates the other, so the
        /// caller must fill both.
        /// </summary>
        private string sexstr;
        /// <summary>
        /// 性别描述
        /// </summary>
        [JsonProperty(PropertyName = "sexstr")]
        public string Sexstr
        {
            get { return sexstr; }
            set { sexstr = value; }
        }
        /// <summary>
        /// Display text set independently of Education; neither field updates the other.
        /// </summary>
        private string educationstr;
        /// <summary>
        /// 学历描述
        /// </summary>
        [JsonProperty(PropertyName = "educationstr")]
        public string Educationstr
        {
            get { return educationstr; }
            set { educationstr = value; }
        }
        /// <summary>
        /// Display text set independently of WorkStatus; neither field updates the other.
        /// </summary>
        private string workStatusstr;
        /// <summary>
        /// 求职状态描述
        /// </summary>
        [JsonProperty(PropertyName = "workStatusstr")]
        public string WorkStatusstr
        {
            get { return workStatusstr; }
            set { workStatusstr = value; }
        }
        /// <summary>
        /// Display text set independently of WorkType; neither field updates the other.
        /// </summary>
        private string workTypestr;
        /// <summary>
        /// 求职类型描述
        /// </summary>
        [JsonProperty(PropertyName = "workTypestr")]
        public string WorkTypestr
        {
            get { return workTypestr; }
            set { workTypestr = value; }
        }
        /// <summary>
        /// Display text set independently of MarryState; neither field updates the other.
        /// </summary>
        private string marryStatestr;
        /// <summary>
        /// 婚姻状态描述
        /// </summary>
        [JsonProperty(PropertyName = "marryStatestr")]
        public string MarryStatestr
        {
            get { return marryStatestr; }
            set { marryStatestr = value; }
        }
        /// <summary>
        /// Plain stored value that is not derived from Birth. A missing age deserializes to 0.
        /// </summary>
        private int age;
        /// <summary>
        /// 年龄
        /// </summary>
        [JsonProperty(PropertyName = "age")]
        public int Age
        {
            get { return age; }
            set { age = value; }
        }
    }
}
