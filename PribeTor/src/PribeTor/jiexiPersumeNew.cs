/*
 * Holds one parsed résumé as public string fields, plus a DataTable and two ArrayLists. Callers
 * either set the fields one by one after the parameterless constructor or pass them all at once
 * through the long constructor. The PribeTor namespace adds FlagItem, which pairs an integer index
 * with a string value, and FlagPublic, which has nothing but an empty constructor.
 */
using System;
using System.Collections;
using HtmlAgilityPack;
using System.Web;
using System.Data;

public class jiexiPersumeNew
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


    public string pingjia;
    public string industry;
    public string zhineng;
    public System.Data.DataTable dt;

    /// <summary>
    /// Both lists are created at declaration, so every instance starts with its own empty lists
    /// whichever constructor runs; neither constructor fills them.
    /// </summary>
    public ArrayList alWork = new ArrayList();
    public ArrayList alEducation = new ArrayList();
    

    /// <summary>
    /// Leaves every string field and dt null; only alWork and alEducation are non-null afterwards.
    /// </summary>
    public jiexiPersumeNew()
    {
        
        
    }


    /// <summary>
    /// Copies each argument into the field of the same name. The parameter order differs from the
    /// field order (xinzi comes first, pingjia sits between phone and email), so callers must match
    /// arguments by position against this list, not against the field declarations.
    /// </summary>
    public jiexiPersumeNew(
                            string xinzi, string sex, string yuyan, string marrige, string phone, string pingjia, string email, string location, string city, string dateOfBirth, string chineseName, string jjingyan, string hukou, string school, String major,
                            string degree, string schoolexperience, string projectexperience, string workexperience,
                            string skill, string industry, string zhineng,System.Data.DataTable dt)
    {
        this.xinzi = xinzi;
        this.sex = sex;
        this.yuyan = yuyan;
        this.marrige = marrige;
        this.skill = skill;
        this.phone = phone;
        this.email = email;
        this.location = location;
        this.city = city;
        this.dateOfBirth = dateOfBirth;
        this.chineseName = chineseName;
        this.jjingyan = jjingyan;
        this.hukou = hukou;
        this.school = school;
        this.major = major;
        this.degree = degree;        
        this.pingjia = pingjia;
        this.schoolexperience = schoolexperience;
        this.projectexperience = projectexperience;
        this.workexperience = workexperience;
        this.industry=industry;
        this.zhineng=zhineng;
        this.dt = dt;
    }
    
}

namespace PribeTor
{
    public class FlagPublic
    {
        public FlagPublic()
        {
   
        }
    }

    public class FlagItem
    {
        public int Index;
        public string Value;
        /// <summary>
        /// Stores the index and value as given, with no range or null check.
        /// </summary>
        public FlagItem(int iIndex, string strValue)
        {
            Index = iIndex;
            Value = strValue;
        }
    }
}
