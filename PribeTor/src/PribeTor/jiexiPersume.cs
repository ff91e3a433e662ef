/*
 * Carries one parsed resume as public fields: basic details, education and experience texts, a
 * DataTable and two lists. alWork and alEducation start empty on every instance, whichever
 * constructor runs. The long constructor copies each argument into the field of the same name. The
 * empty constructor leaves every string field and dt null.
 */
using System.Data;
using System.Collections;

namespace PribeTor
{
    public class jiexiPersume
    {
        public string sex;
        public string yuyan;
        public string marrige;
        public string phone;
        public string email;
        public string location;
        public string city;
        public string dateOfBirth;
        public string chineseName;
        public string jjingyan;
        public string hukou;
        public string school;
        public string skill;
        public string xinzi;
        public string major;
        public string degree;
        public string schoolexperience;
        public string projectexperience;
        public string workexperience;
        public string industry;
        public string zhineng;
        public DataTable dt;
        public ArrayList alWork = new ArrayList();
        public ArrayList alEducation = new ArrayList();
        
        public jiexiPersume()
        {
            
        }
        /// <summary>
        /// Arguments are positional, and their order differs from the field order: xinzi comes
        /// first and skill follows workexperience, so callers must follow this signature rather
        /// than the declarations. alWork and alEducation are not parameters and keep their empty
        /// initial lists.
        /// </summary>
        public jiexiPersume(string xinzi, string sex, string yuyan, string marrige, string phone, string email,
            string location, string city, string dateOfBirth, string chineseName, string jjingyan, string hukou, string school
            , string major, string degree, string schoolexperience, string projectexperience, string workexperience,
            string skill, string industry, string zhineng, DataTable dt)
        {
            this.xinzi = xinzi; this.sex = sex; this.yuyan = yuyan; this.marrige = marrige; this.skill = skill;
            this.phone=phone;this.email=email;
            this.location = location; this.city = city; this.dateOfBirth = dateOfBirth; this.chineseName = chineseName;
            this.jjingyan = jjingyan; this.hukou = hukou; this.school = school; this.major = major; this.degree = degree;
            this.schoolexperience = schoolexperience; this.projectexperience = projectexperience; this.workexperience = workexperience;
            this.industry=industry;this.zhineng = zhineng; this.dt = dt;
        }
    }
}
