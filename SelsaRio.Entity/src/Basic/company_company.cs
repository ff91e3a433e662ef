/*
 * Defines two data-only classes that carry a company record. Neither has methods, so every value
 * is whatever a caller or deserializer puts in. company_company and company_companymorefield
 * repeat most members by name but differ in a few types and in which extra members they have. List
 * members declared as fields with initializers, and the six ext blocks, are non-null on a new
 * object. Reference-type auto-properties stay null until set, and ints and bools start at 0 or
 * false.
 */
using System.Collections.Generic;
using SelsaRio.Entity.OA;
namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// Company record holding counts of related items, nested objects for city, owner and status,
    /// fifteen free-text moref slots, six ext blocks and descriptive profile text such as culture
    /// and strategy.
    /// </summary>
    public class company_company
    {
        public int attachment_count { get; set; }
        /// <summary>
        /// share has no initializer, so it is null on a new object, unlike folders below; check it
        /// before iterating.
        /// </summary>
        public List<company_share> share { get; set; }
        /// <summary>
        /// Public field rather than property, created empty, so Count is 0 on a new object; code
        /// that reflects over properties only will not see it.
        /// </summary>
        public List<string> folders = new List<string>();
        public bool islimited { get; set; }
        /// <summary>
        /// industry1 and industry2 are plain strings here, but the same names hold company_industry
        /// objects in company_companymorefield, so copying between the two classes needs a
        /// conversion for them.
        /// </summary>
        public string industry2 { get; set; }
        public string industry1 { get; set; }
        /// <summary>
        /// job_count is text while job_lievcount below is an int, so numeric use of job_count needs
        /// parsing, which can fail on non-numeric content.
        /// </summary>
        public string job_count { get; set; }
        public int job_lievcount { get; set; }
        public company_city city { get; set; }
        public int id { get; set; }
        public int parent_id { get; set; }
        public int contract_count { get; set; }
        public int targetcompany_count { get; set; }
        public int past_people_count { get; set; }
        public string type { get; set; }
        public company_bd bd { get; set; }
        /// <summary>
        /// Dates here and in lastUpdateDate are strings, so no format is enforced, and sorting them
        /// as text follows time order only when every value uses the same fixed-width layout.
        /// </summary>
        public string dateAdded { get; set; }
        public int activity_count { get; set; }
        public company_addedBy addedBy { get; set; }
        public string name2 { get; set; }
        public string name1 { get; set; }
        public string verifystatus { get; set; }
        public string name { get; set; }
        public int todo_count { get; set; }
        /// <summary>
        /// Single-precision float keeps about seven significant digits: assigning 123456789 stores
        /// 123456792.
        /// </summary>
        public float revenue_count { get; set; }
        public company_industry industry { get; set; }
        public string lastUpdateDate { get; set; }
        public int people_count { get; set; }
        public string customFolder { get; set; }
        public string customFolderName { get; set; }
        public int invoice_count {get;set;}
        public string fax { get; set; }
        public string customerprofile { get; set; }
        public string unnamed { get; set; }
        public string lastls { get; set; }
        public string lastdate { get; set; }
        public string lasta0101{ get; set; }
        public basic_status status { get; set; }
        public string paytitle { get; set; }
        /// <summary>
        /// Stored as an int, not a bool, so values other than 0 and 1 are accepted.
        /// </summary>
        public int isattentioned { get; set; }
        public string scale { get; set; }
        public string salaryStructure { get; set; }
        public string product { get; set; }//公司主营
        public string production { get; set; } //这个字段是产品
        public string opponent { get; set; }
        public string workday { get; set; }
        public string welfare1 { get; set; }
        public string welfare2 { get; set; }
        public int ishare { get; set; }
        public int iright { get; set; }
        /// <summary>
        /// moref1 to moref15 are generic string slots with no meaning fixed in this class;
        /// company_companymorefield carries them up to moref30.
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
        public int listcnt { get; set; }
        public int outcvcnt { get; set; }
        /// <summary>
        /// Each new instance builds six separate company_ext objects, so ext1 to ext6 start
        /// non-null and writing to one never changes another.
        /// </summary>
        public company_ext ext5 = new company_ext();
        public company_ext ext4 = new company_ext();
        public company_ext ext3 = new company_ext();
        public company_ext ext2 = new company_ext();
        public company_ext ext1 = new company_ext();
        public company_ext ext6 = new company_ext();
        /// <summary>
        /// Founding time is free text, not a DateTime.
        /// </summary>
        public string established_time { get; set; }//公司成立的时间
        /// <summary>
        /// An int flag; nothing here limits it to 0 or 1.
        /// </summary>
        public int mapflag { get; set; }//标记是否标记到地图确定位置
        public string source { get; set; }//客户来源
        /// <summary>
        /// MaintenanceUser, anothernames and tags are fields created empty, so they can be appended
        /// to at once without a null check.
        /// </summary>
        public List<user> MaintenanceUser = new List<OA.user>(); //维护人
        public List<string> anothernames = new List<string>();// 别名
        public string culture { get; set; } //公司文化
        public string interviewprocess { get; set; } //面试过程
        public string nature { get; set; } //公司性质：国企，外企，合资，初创，伪外企
        public List<string> tags = new List<string>();    //职位标签数组
        public string developmentphase { get; set; } //发展阶段：上市，pre-ipo，c轮，b轮，a轮，种子轮，潜在客户，战略合作
        /// <summary>
        /// targetcnt is kept apart from job_count and job_lievcount; nothing here keeps the three
        /// in step.
        /// </summary>
        public int targetcnt { get; set; }//职位数量
        public string htsheetshow { get; set; }//是否显示信息表
        public string organization { get; set; }//	企业结构
        public string strategy { get; set; }//	企业战略
        public string domain1 { get; set; }
        public string bg { get; set; }
        public int mapcnt { get; set; }
        public string creator { get; set; }
    }
   /// <summary>
   /// Variant of company_company with the same core members, but with industry1 and industry2 as
   /// company_industry objects, moref slots up to moref30 and pnumberall, and without profile
   /// members such as culture, tags or established_time.
   /// </summary>
   public class company_companymorefield
    {
       public int attachment_count { get; set; }
       public List<company_share> share { get; set; }
       public List<string> folders = new List<string>();
       public bool islimited { get; set; }
       /// <summary>
       /// Both industry objects are null on a new object, so reading a member of either without a
       /// check throws NullReferenceException.
       /// </summary>
       public company_industry industry2 { get; set; }//行业2
       public company_industry industry1 { get; set; }//行业1
       public string job_count { get; set; }//职位数量
       public int job_lievcount { get; set; }//职位数
       public company_city city { get; set; }//区域
       public int id { get; set; }
       public int parent_id { get; set; }
       public int contract_count { get; set; }
       public int targetcompany_count { get; set; }
       public int past_people_count { get; set; }
       public string type { get; set; }
       public company_bd bd { get; set; }
       public string dateAdded { get; set; }
       public int activity_count { get; set; }
       public company_addedBy addedBy { get; set; }
       public string name2 { get; set; }
       public string name1 { get; set; }
       public string verifystatus { get; set; }
       public string name { get; set; }
       public int todo_count { get; set; }
       public float revenue_count { get; set; }
       public company_industry industry { get; set; }
       public string lastUpdateDate { get; set; }
       public int people_count { get; set; }
       public string customFolder { get; set; }
       public string customFolderName { get; set; }
       public int invoice_count { get; set; }
       public string fax { get; set; }
       public string customerprofile { get; set; }
       public string unnamed { get; set; }
       public string lastls { get; set; }
       public string lastdate { get; set; }
       public string lasta0101 { get; set; }
       public basic_status status { get; set; }
        //更多字段
       public string paytitle { get; set; }
       public int isattentioned { get; set; }
       public string scale { get; set; }//规模可编辑
       public string salaryStructure { get; set; }
       public string product { get; set; }
       public string production { get; set; }
       public string opponent { get; set; }
       public string workday { get; set; }
       public string welfare1 { get; set; }
       public string welfare2 { get; set; }
       public int ishare {get;set;}
       public int iright {get;set;}
       public string moref1{get;set;}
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
        /// <summary>
        /// moref16 to moref30 have no counterpart in company_company.
        /// </summary>
        public string moref16 { get; set; }
        public string moref17 { get; set; }
        public string moref18 { get; set; }
        public string moref19 { get; set; }
        public string moref20 { get; set; }
        public string moref21 { get; set; }
        public string moref22 { get; set; }
        public string moref23 { get; set; }
        public string moref24 { get; set; }
        public string moref25 { get; set; }
        public string moref26 { get; set; }
        public string moref27 { get; set; }
        public string moref28 { get; set; }
        public string moref29 { get; set; }
        public string moref30 { get; set; }
        public int listcnt { get; set; }
        /// <summary>
        /// pnumberall has no counterpart in company_company.
        /// </summary>
        public int pnumberall { get; set; }
        public company_ext ext5 = new company_ext();
        public company_ext ext4 = new company_ext();
        public company_ext ext3 = new company_ext();
        public company_ext ext2 = new company_ext();
        public company_ext ext1 = new company_ext();
        public company_ext ext6 = new company_ext();
        public List<user> MaintenanceUser = new List<OA.user>(); //维护人
    }

   
}
