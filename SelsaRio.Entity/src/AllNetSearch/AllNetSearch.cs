/*
 * Static helpers that turn numeric profile codes into Chinese display labels and join list or
 * array fields into single strings. Each code lookup is a switch that starts from an empty string,
 * so a code with no case comes back as "" rather than throwing. The join helpers share one
 * pattern: null or empty input gives "", otherwise each element is appended with a trailing comma
 * and the last comma is then cut off. educationListToString reuses educationToString, and
 * nameToString expects the same sex text that sexToString returns.
 */
using System;
using System.Collections.Generic;


namespace SelsaRio.Entity.AllNetSearch
{
    class util
    {

        /// <summary>
        /// Maps 0 to 女 (female) and 1 to 男 (male); any other value, such as 2 or -1, yields "".
        /// </summary>
        public static string sexToString(int sex)
        {
            string sexstr = "";
            switch (sex)
            {
                case 0:
                    sexstr = "女";
                    break;
                case 1:
                    sexstr = "男";
                    break;
            }
            return sexstr;
        }
        /// <summary>
        /// Codes are sparse: 110 gives 本科 (bachelor), but 111 or 2 have no case and return "".
        /// </summary>
        public static string educationToString(int education)
        {
            string educationstr = "";
            switch (education)
            {
                case 1:
                    educationstr = "小学";
                    break;
                case 10:
                    educationstr = "初中";
                    break;
                case 20:
                    educationstr = "高中";
                    break;
                case 21:
                    educationstr = "中专";
                    break;
                case 22:
                    educationstr = "技校";
                    break;
                case 23:
                    educationstr = "中技";
                    break;
                case 100:
                    educationstr = "大学";
                    break;
                case 101:
                    educationstr = "大专";
                    break;
                case 102:
                    educationstr = "专科";
                    break;
                case 110:
                    educationstr = "本科";
                    break;
                case 200:
                    educationstr = "研究生";
                    break;
                case 201:
                    educationstr = "MBA";
                    break;
                case 210:
                    educationstr = "博士";
                    break;
            }
            return educationstr;
        }
        /**
         * 0在职无求职意向访问 
         * 1离职访问 
         * 2正在找工作 
         * 3在职看看访问 
         * 4暂时不想换工作 
         */
        public static string workStatusToString(int workStatus)
        {
            // Only codes 0 to 4 have labels; any other code, such as 5, returns "".
            string workStatusstr = "";
            switch (workStatus)
            {
                case 0:
                    workStatusstr = "在职不想换工作";
                    break;
                case 1:
                    workStatusstr = "离职";
                    break;
                case 2:
                    workStatusstr = "正在找工作";
                    break;
                case 3:
                    workStatusstr = "在职,可以看更好机会";
                    break;
                case 4:
                    workStatusstr = "暂时不想找工作";
                    break;


            }
            return workStatusstr;
        }
        /**
        * 0全职 1兼职 2实习 3全职或兼职  
        */
        public static string workTypeToString(int workType)
        {
            // Codes 0 to 3 map to full-time, part-time, internship and full-or-part-time labels;
            // other codes return "".
            string workTypestr = "";
            switch (workType)
            {
                case 0:
                    workTypestr = "全职";
                    break;
                case 1:
                    workTypestr = "兼职";
                    break;
                case 2:
                    workTypestr = "实习";
                    break;
                case 3:
                    workTypestr = "全职或兼职";
                    break;



            }
            return workTypestr;
        }

        /// <summary>
        /// 0 unmarried, 1 married, 2 divorced, 3 undisclosed (保密); other codes return "".
        /// </summary>
        public static string marryStateToString(int marryState)
        {
            string marryStatestr = "";
            switch (marryState)
            {
                case 0:
                    marryStatestr = "未婚";
                    break;
                case 1:
                    marryStatestr = "已婚";
                    break;
                case 2:
                    marryStatestr = "离异";
                    break;
                case 3:
                    marryStatestr = "保密";
                    break;
            }
            return marryStatestr;
        }
        /// <summary>
        /// Sets each entry's Educationstr from its Education code in place and returns the same
        /// list instance, so anyone holding the list sees the change; a null or empty list comes
        /// back unchanged.
        /// </summary>
        public static List<educationExpList> educationListToString(List<educationExpList> list)
        {
            if (list != null && list.Count > 0)
            {
                foreach (educationExpList edc in list)
                {
                    edc.Educationstr = educationToString(edc.Education);
                }
            }
            return list;
        }
        public static int GetAgeByBirthdate(string birth)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read; this method does not catch it.
            DateTime birthday = Convert.ToDateTime(birth);
            int age = 0;
            DateTime now = DateTime.Now;
            age = now.Year - birthday.Year;
            // Subtracts one when this year's birthday has not yet come: with a year difference of
            // 34, birth month 6 day 15 and today month 6 day 10, the result is 33.
            if (now.Month < birthday.Month || (now.Month == birthday.Month && now.Day < birthday.Day))
            {
                age--;
            }
            // A birth date later than today would give a negative age, so it is clamped to 0.
            return (age < 0) ? 0 : age;
        }
        /// <summary>
        /// Appends 先生 (Mr.) for 男 and 女士 (Ms.) for 女; any other sex text, including null or "",
        /// leaves the name as it is.
        /// </summary>
        public static string nameToString(string name, string sex)
        {
            if ("男".Equals(sex))
            {
                return name + "先生";
            }
            else if ("女".Equals(sex))
            {
                return name + "女士";
            }
            else
            {
                return name;
            }
        }

        /// <summary>
        /// Builds one string with each entry prefixed by its 1-based position and a colon, "1:..."
        /// then "2:...", with the fields run together without separators; string concatenation
        /// renders a null field as empty.
        /// </summary>
        public static string workToString(List<workExpList> list)
        {
            string workstr = "";
            int index = 1;
            if (list != null && list.Count > 0)
            {
                foreach (workExpList wo in list)
                {
                    workstr = workstr + index + ":" + wo.CompanyName + wo.Position + wo.StartDate + wo.EndDate + wo.Position + wo.Salary;
                    index++;
                }
                return workstr;
            }
            return "";
        }
        /// <summary>
        /// Example: {"IT","Finance"} becomes "IT,Finance," and cutting at LastIndexOf(",") (index
        /// 10) leaves "IT,Finance".
        /// </summary>
        public static string currentIndustryToString(string[] currentIndustry)
        {
            string industryStr = "";
            if (currentIndustry != null && currentIndustry.Length > 0)
            {
                foreach (string industry in currentIndustry)
                {
                    industryStr = industryStr + industry + ",";
                }
                // LastIndexOf finds the comma appended after the last element, so a comma inside
                // an element, as in "A,B", stays; a null element adds nothing, so {null,"X"}
                // yields ",X".
                return industryStr.Substring(0, industryStr.LastIndexOf(","));
            }
            return "";
        }
        /// <summary>
        /// Same comma join as currentIndustryToString, applied to expected industries.
        /// </summary>
        public static string expectIndustriesToString(string[] expectIndustries)
        {
            string industryStr = "";
            if (expectIndustries != null && expectIndustries.Length > 0)
            {
                foreach (string industry in expectIndustries)
                {
                    industryStr = industryStr + industry + ",";
                }
                return industryStr.Substring(0, industryStr.LastIndexOf(","));
            }
            return "";
        }

        /// <summary>
        /// Same comma join, applied to expected areas.
        /// </summary>
        public static string expectAreasToString(string[] expectAreas)
        {
            string expectAreasStr = "";
            if (expectAreas != null && expectAreas.Length > 0)
            {
                foreach (string expectArea in expectAreas)
                {
                    expectAreasStr = expectAreasStr + expectArea + ",";
                }
                return expectAreasStr.Substring(0, expectAreasStr.LastIndexOf(","));
            }
            return "";
        }
        /// <summary>
        /// Same comma join, applied to expected positions.
        /// </summary>
        public static string expectPositionsToString(string[] expectPositions)
        {
            string expectPositionsStr = "";
            if (expectPositions != null && expectPositions.Length > 0)
            {
                foreach (string expectPosition in expectPositions)
                {
                    expectPositionsStr = expectPositionsStr + expectPosition + ",";
                }
                return expectPositionsStr.Substring(0, expectPositionsStr.LastIndexOf(","));
            }
            return "";
        }
    }
    #region
    class resultHitList
    {
    }
    #endregion

}
