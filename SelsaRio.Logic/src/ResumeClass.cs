/*
 * Maps a resume-parsing result onto a FlagFoxmailResumeAnanly object; the result is held in plain
 * classes whose property names follow the result's JSON keys. ModifyResume is the single entry
 * point. It reads english_parsing_result when cv_language is exactly "en" and parsing_result
 * otherwise. It copies scalar fields from basic_info, contact_info and others onto the result, and
 * turns each education, work and project entry into a PribeTor.TWork added to the matching list.
 * Project entries are also joined into one labelled text stored in PPX1, and the English branch
 * also builds a labelled Chinese text of every field in a local string. All of this runs inside
 * one catch-all handler, so any exception ends the mapping early and the partly filled object is
 * still returned.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;
using PribeTor;

namespace SelsaRio.Logic {
    #region 解析返回结果JSON类
    /// <summary>
    /// Holds only the static mapping method and has no fields, so calls share no state and can run
    /// in any order.
    /// </summary>
    public class ResumeClass {
        #region ModifyResume 将解析结果写入简历对象
        /// <summary>
        /// 将简历解析结果转换为简历对象
        /// </summary>
        /// <param name="resumeInfo"></param>
        /// <returns></returns>
        public static FlagFoxmailResumeAnanly ModifyResume(ResumeResult resumeInfo) {
            // F is returned in every case, including after an exception. Fields not set below keep
            // whatever values the FlagFoxmailResumeAnanly constructor gives them.
            FlagFoxmailResumeAnanly F = new FlagFoxmailResumeAnanly();

            #region//从智能解析得到的关键字对照关系
            // The handler at the end catches every exception and discards it. A null resumeInfo, a
            // null chosen parsing result, a null basic_info or contact_info, or a null element in
            // a skill array raises NullReferenceException, which stops the copy at that point;
            // fields already written stay set.
            try {
                // String == compares ordinally and case-sensitively, so only the exact value "en"
                // selects the English result. Null, "EN" or any other language code falls through
                // to the parsing_result branch.
                if (resumeInfo.cv_language != null && resumeInfo.cv_language == "en") {
                    // strKeyWord gathers a labelled Chinese text of the English result: one
                    // "label：value" line per field present, plus a banner line before each list
                    // section.
                    string strKeyWord = "";

                    #region//返回结果中的个人信息
                    // A null check gates each field: a null value writes neither text nor an F
                    // field, but an empty string passes the check and is copied as it is.
                    if (resumeInfo.english_parsing_result.basic_info.name != null) {
                        strKeyWord += "姓名：" + resumeInfo.english_parsing_result.basic_info.name + "\n";
                        // Only a non-null name reaches Pusernamejob; otherwise F keeps its default
                        // there.
                        F.Pusernamejob = resumeInfo.english_parsing_result.basic_info.name;
                    } else {
                        // Name is the only basic field that writes a placeholder line when it is
                        // missing.
                        strKeyWord += "姓名：未发现\n";
                    }

                    if (resumeInfo.english_parsing_result.basic_info.gender != null) {
                        strKeyWord += "性别：" + resumeInfo.english_parsing_result.basic_info.gender + "\n";
                        F.PjobuseSex = resumeInfo.english_parsing_result.basic_info.gender;
                    }

                    if (resumeInfo.english_parsing_result.basic_info.date_of_birth != null) {
                        strKeyWord += "生日：" + resumeInfo.english_parsing_result.basic_info.date_of_birth + "\n";
                        F.PbirthDay = resumeInfo.english_parsing_result.basic_info.date_of_birth;
                    }

                    // Marital status, ID number, ethnicity, political status, work years, zipcode,
                    // major, desired position and salary, status, level and the year fields only
                    // reach the text, never F.
                    if (resumeInfo.english_parsing_result.basic_info.marital_status != null) {
                        strKeyWord += "婚否：" + resumeInfo.english_parsing_result.basic_info.marital_status + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.national_identity_number != null) {
                        strKeyWord += "身份证：" + resumeInfo.english_parsing_result.basic_info.national_identity_number + "\n";
                    }

                    if (resumeInfo.english_parsing_result.basic_info.age != null) {
                        strKeyWord += "年龄：" + resumeInfo.english_parsing_result.basic_info.age + "\n";
                        // Birth-year fallback. It runs only when date_of_birth left PbirthDay
                        // blank and TWebShareData.IsNum accepts the age text. Trim needs PbirthDay
                        // to be non-null here; if it is null, the exception is caught and the
                        // mapping stops.
                        if (F.PbirthDay.Trim() == "" && TWebShareData.IsNum(resumeInfo.english_parsing_result.basic_info.age)) {
                            // For age "30" the result is the current year minus 30, written as a
                            // bare year string with no month or day. int.Parse throws on text it
                            // cannot read as an Int32, such as a value too large, and that also
                            // ends the mapping.
                            F.PbirthDay = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(resumeInfo.english_parsing_result.basic_info.age));
                        }
                    }
                    if (resumeInfo.english_parsing_result.basic_info.ethnic != null) {
                        strKeyWord += "民族：" + resumeInfo.english_parsing_result.basic_info.ethnic + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.political_status != null) {
                        strKeyWord += "政治面貌：" + resumeInfo.english_parsing_result.basic_info.political_status + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.degree != null) {
                        strKeyWord += "学历：" + resumeInfo.english_parsing_result.basic_info.degree + "\n";
                        F.Pxueli = resumeInfo.english_parsing_result.basic_info.degree;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.num_work_experience != null) {
                        strKeyWord += "工作年限：" + resumeInfo.english_parsing_result.basic_info.num_work_experience + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.current_position != null) {
                        strKeyWord += "当前公司：" + resumeInfo.english_parsing_result.basic_info.current_position + "\n";
                        F.PF4 = resumeInfo.english_parsing_result.basic_info.current_position;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.school_name != null) {
                        strKeyWord += "当前职位：" + resumeInfo.english_parsing_result.basic_info.school_name + "\n";
                        // school_name is written to PA0206 here and again to PSchool further down,
                        // so both hold the same value.
                        F.PA0206 = resumeInfo.english_parsing_result.basic_info.school_name;
                    }

                    // Phone and email come from contact_info, so a null contact_info throws at
                    // this first access and skips every later field and section.
                    if (resumeInfo.english_parsing_result.contact_info.phone_number != null) {
                        strKeyWord += "手机：" + resumeInfo.english_parsing_result.contact_info.phone_number + "\n";
                        F.Pphone51job = resumeInfo.english_parsing_result.contact_info.phone_number;
                    }

                    if (resumeInfo.english_parsing_result.contact_info.email != null) {
                        strKeyWord += "电子邮箱：" + resumeInfo.english_parsing_result.contact_info.email + "\n";
                        F.Pemail = resumeInfo.english_parsing_result.contact_info.email;
                    }
                    // QQ, WeChat and home phone appear only in the text.
                    if (resumeInfo.english_parsing_result.contact_info.QQ != null) {
                        strKeyWord += "QQ：" + resumeInfo.english_parsing_result.contact_info.QQ + "\n";
                    }
                    if (resumeInfo.english_parsing_result.contact_info.wechat != null) {
                        strKeyWord += "微信：" + resumeInfo.english_parsing_result.contact_info.wechat + "\n";
                    }
                    if (resumeInfo.english_parsing_result.contact_info.home_phone_number != null) {
                        strKeyWord += "固定电话：" + resumeInfo.english_parsing_result.contact_info.home_phone_number + "\n";
                    }


                    if (resumeInfo.english_parsing_result.basic_info.birthplace != null) {
                        strKeyWord += "籍贯：" + resumeInfo.english_parsing_result.basic_info.birthplace + "\n";
                        // birthplace is copied unchanged into PhukouAdd.
                        F.PhukouAdd = resumeInfo.english_parsing_result.basic_info.birthplace;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.detailed_location != null) {
                        strKeyWord += "住址：" + resumeInfo.english_parsing_result.basic_info.detailed_location + "\n";
                        F.PjuzhuAdd = resumeInfo.english_parsing_result.basic_info.current_location;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.zipcode != null) {
                        strKeyWord += "邮编：" + resumeInfo.english_parsing_result.basic_info.zipcode + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.school_name != null) {
                        strKeyWord += "毕业院校：" + resumeInfo.english_parsing_result.basic_info.school_name + "\n";
                        F.PSchool = resumeInfo.english_parsing_result.basic_info.school_name;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.major != null) {
                        strKeyWord += "专业：" + resumeInfo.english_parsing_result.basic_info.major + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.industry != null) {
                        F.PA0203 = resumeInfo.english_parsing_result.basic_info.industry;
                        strKeyWord += "所属行业：" + resumeInfo.english_parsing_result.basic_info.industry + "\n";
                        F.PA0203 = resumeInfo.english_parsing_result.basic_info.industry;
                    }

                    if (resumeInfo.english_parsing_result.basic_info.desired_position != null) {
                        strKeyWord += "期望职位：" + resumeInfo.english_parsing_result.basic_info.desired_position + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.expect_location != null) {
                        strKeyWord += "期望工作地点：" + resumeInfo.english_parsing_result.basic_info.expect_location + "\n";
                        // expect_location fills PA0202 as the raw string from the parser.
                        F.PA0202 = resumeInfo.english_parsing_result.basic_info.expect_location;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.desired_salary != null) {
                        strKeyWord += "期望薪水：" + resumeInfo.english_parsing_result.basic_info.desired_salary;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.current_salary != null) {
                        strKeyWord += "当前薪水：" + resumeInfo.english_parsing_result.basic_info.current_salary + "\n";
                        // current_salary is copied as text into PannualSalary with no unit
                        // conversion or numeric check.
                        F.PannualSalary = resumeInfo.english_parsing_result.basic_info.current_salary;
                    }
                    if (resumeInfo.english_parsing_result.basic_info.current_status != null) {
                        strKeyWord += "求职状态：" + resumeInfo.english_parsing_result.basic_info.current_status + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.professional_level != null) {
                        strKeyWord += "候选人级别：" + resumeInfo.english_parsing_result.basic_info.professional_level + "\n";
                    }

                    if (resumeInfo.english_parsing_result.basic_info.recent_graduate_year != null) {
                        strKeyWord += "最近毕业时间：" + resumeInfo.english_parsing_result.basic_info.recent_graduate_year + "\n";
                    }
                    if (resumeInfo.english_parsing_result.basic_info.work_start_year != null) {
                        strKeyWord += "开始工作时间：" + resumeInfo.english_parsing_result.basic_info.work_start_year + "\n";
                    }
                    #endregion

                    #region//返回结果中的技能及自我评价
                    // The whole others object may be null, in which case skills, awards and
                    // self-evaluation are all skipped without error. Each array inside it is
                    // checked separately.
                    if (resumeInfo.english_parsing_result.others != null) {
                        if (resumeInfo.english_parsing_result.others.skills != null) {
                            // Each non-null array adds its banner even when it is empty, then one
                            // line per element, so an empty array leaves a banner with nothing
                            // under it.
                            strKeyWord += "**********************技能************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.skills.Length; i++) {
                                // Calling ToString on a null array element throws, and the outer
                                // handler turns that into an early return.
                                strKeyWord += resumeInfo.english_parsing_result.others.skills[i].ToString() + "\n";
                            }
                        }
                        if (resumeInfo.english_parsing_result.others.it_skills != null) {
                            strKeyWord += "**********************计算机技能************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.it_skills.Length; i++) {
                                strKeyWord += resumeInfo.english_parsing_result.others.it_skills[i].ToString() + "\n";
                            }
                        }
                        if (resumeInfo.english_parsing_result.others.business_skills != null) {
                            strKeyWord += "**********************商业技能************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.business_skills.Length; i++) {
                                strKeyWord += resumeInfo.english_parsing_result.others.business_skills[i].ToString() + "\n";
                            }
                        }
                        if (resumeInfo.english_parsing_result.others.language != null) {
                            strKeyWord += "**********************语言************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.language.Length; i++) {
                                strKeyWord += resumeInfo.english_parsing_result.others.language[i].ToString() + "\n";
                            }
                        }
                        if (resumeInfo.english_parsing_result.others.certificate != null) {
                            strKeyWord += "**********************所获证书************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.certificate.Length; i++) {
                                strKeyWord += resumeInfo.english_parsing_result.others.certificate[i].ToString() + "\n";
                            }
                        }
                        if (resumeInfo.english_parsing_result.others.awards != null) {
                            strKeyWord += "****************奖项*****************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.others.awards.Length; i++) {
                                strKeyWord += resumeInfo.english_parsing_result.others.awards[i].ToString() + "\n";
                            }
                        }
                        // self_evaluation is the only field from others that reaches F, through
                        // PAdvantage.
                        if (resumeInfo.english_parsing_result.others.self_evaluation != null) {
                            F.PAdvantage = resumeInfo.english_parsing_result.others.self_evaluation;
                            strKeyWord += "自我评价：";
                            strKeyWord += resumeInfo.english_parsing_result.others.self_evaluation + "\n";
                        }
                    }
                    #endregion
                    #region//返回结果中的教育经历
                    // Education needs a non-null list with at least one entry before its banner is
                    // written.
                    if (resumeInfo.english_parsing_result.education_experience != null) {
                        if (resumeInfo.english_parsing_result.education_experience.Count > 0) {
                            strKeyWord += "*********************教育经历*********************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.education_experience.Count; i++) {
                                SelsaRio.Logic.education_experience education = resumeInfo.english_parsing_result.education_experience[i];
                                // Each entry becomes a TWork whose fields are reused for
                                // schooling: strCompany holds the school, strDept the major and
                                // strTitle the degree. Add is called directly on F.alEducation, so
                                // a null list there would throw and end the mapping.
                                PribeTor.TWork edu = new PribeTor.TWork();
                                // Dates are joined as year-month text, and concatenation turns
                                // null into empty. Year "2015" and month "09" give "2015-09", a
                                // missing month gives "2015-", and both missing give "-".
                                edu.strBegin = education.start_time_year + "-" + education.start_time_month;
                                edu.strEnd = education.end_time_year + "-" + education.end_time_month;
                                edu.strCompany = education.school_name;
                                edu.strDept = education.major;
                                edu.strTitle = education.degree;
                                // Entries are appended in the parser's order.
                                F.alEducation.Add(edu);
                                // The entry number starts at 1 and shares a line with the start
                                // time, as in "教育1：开始时间：2015-09".
                                strKeyWord += "教育" + (i + 1).ToString() + "：";
                                strKeyWord += "开始时间：" + education.start_time_year + "-" + education.start_time_month + "\n";
                                strKeyWord += "结束时间：" + education.end_time_year + "-" + education.end_time_month + "\n";
                                if (education.school_name != null) {
                                    strKeyWord += "学校名称：" + education.school_name + "\n";
                                }
                                if (education.major != null) {
                                    strKeyWord += "专业：" + education.major + "\n";
                                }
                                if (education.school_level != null) {
                                    strKeyWord += "学校级别：" + education.school_level + "\n";
                                }
                                if (education.degree != null) {
                                    strKeyWord += "学位：" + education.degree + "\n";
                                }
                                // A blank line separates one education entry from the next in the
                                // text.
                                strKeyWord += "\n";
                            }
                        }
                    }
                    #endregion

                    #region//返回结果中的工作经历
                    // Work, like education, writes its banner only for a non-null list with at
                    // least one entry.
                    if (resumeInfo.english_parsing_result.work_experience != null) {
                        if (resumeInfo.english_parsing_result.work_experience.Count > 0) {
                            strKeyWord += "********************工作经验******************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.work_experience.Count; i++) {
                                work_experience work = resumeInfo.english_parsing_result.work_experience[i];
                                // Each work entry maps company, job title, department and
                                // description onto TWork. Location, industry, company type and
                                // size go only to the text.
                                PribeTor.TWork wor = new PribeTor.TWork();
                                wor.strBegin = work.start_time_year + "-" + work.start_time_month;
                                wor.strEnd = work.end_time_year + "-" + work.end_time_month;
                                wor.strCompany = work.company_name;
                                wor.strTitle = work.job_title;
                                wor.strDept = work.department;
                                wor.strDetail = work.description;
                                // alWork receives entries in list order, numbered from 1 in the
                                // text.
                                F.alWork.Add(wor);
                                strKeyWord += "工作" + (i + 1).ToString() + "：";
                                strKeyWord += "开始时间：" + work.start_time_year + "-" + work.start_time_month + "\n";
                                strKeyWord += "结束时间：" + work.end_time_year + "-" + work.end_time_month + "\n";
                                // job_title is appended without a null check, so a missing title
                                // gives an empty labelled line rather than no line.
                                strKeyWord += "职位名称：" + work.job_title + "\n";
                                if (work.company_name != null) {
                                    strKeyWord += "公司名称：" + work.company_name + "\n";
                                }
                                if (work.location != null) {
                                    strKeyWord += "工作地点：" + work.location + "\n";
                                }
                                if (work.company_type != null) {
                                    strKeyWord += "公司类型：" + work.company_type + "\n";
                                }
                                if (work.industry != null) {
                                    strKeyWord += "所属行业：" + work.industry + "\n";
                                }
                                if (work.company_size != null) {
                                    strKeyWord += "公司规模：" + work.company_size + "\n";
                                }
                                if (work.department != null) {
                                    strKeyWord += "所属部门：" + work.department + "\n";
                                }
                                strKeyWord += "\n";
                                // The description follows a blank line without a label; a null
                                // description adds nothing.
                                strKeyWord += work.description;
                                strKeyWord += "\n";

                            }
                        }
                    }
                    #endregion

                    #region//返回结果中的项目经历
                    // The project section has no Count check, unlike education and work. A
                    // non-null but empty list still writes the banner and sets PPX1 to an empty
                    // string, while a null list leaves PPX1 unchanged.
                    if (resumeInfo.english_parsing_result.project_experience != null) {
                        // strPX collects the project text apart from strKeyWord. The banner goes
                        // into strKeyWord, but the project lines themselves go only into strPX.
                        string strPX = "";
                        strKeyWord += "**********************项目经验******************************\n";
                        for (int i = 0; i < resumeInfo.english_parsing_result.project_experience.Count; i++) {
                            // Each block starts with "项目N：" on the same line as its start time and
                            // ends with a blank line, so two projects give two such blocks in list
                            // order.
                            strPX += "项目" + (i + 1).ToString() + "：";
                            SelsaRio.Logic.project_experience project = resumeInfo.english_parsing_result.project_experience[i];
                            PribeTor.TWork pro = new PribeTor.TWork();
                            pro.strBegin = project.start_time_year + "-" + project.start_time_month;
                            pro.strEnd = project.end_time_year + "-" + project.end_time_month;
                            // In this branch strCompany takes company_name; the parsing_result
                            // branch puts project_name there instead.
                            pro.strCompany = project.company_name;
                            pro.strTitle = project.job_title;
                            pro.strDetail = project.description;
                            F.alProject.Add(pro);
                            strPX += "开始时间：" + project.start_time_year + "-" + project.start_time_month + "\n";
                            strPX += "结束时间：" + project.end_time_year + "-" + project.end_time_month + "\n";
                            if (project.project_name != null) {
                                strPX += "项目名称：" + project.project_name + "\n";
                            }
                            if (project.company_name != null) {
                                strPX += "项目所属公司：" + project.company_name + "\n";
                            }
                            if (project.location != null) {
                                strPX += "地点：" + project.location + "\n";
                            }
                            if (project.job_title != null) {
                                strPX += "项目职位：" + project.job_title + "\n";
                            }
                            if (project.description != null) {
                                strPX += "项目描述：" + project.description + "\n";
                            }
                            strPX += "\n";
                        }
                        // PPX1 is overwritten, not appended to, with the joined text of all
                        // projects.
                        F.PPX1 = strPX;
                    }
                    #endregion
                    #region//返回结果中的培训经历
                    // Training entries only add to strKeyWord; none becomes a TWork or touches F.
                    if (resumeInfo.english_parsing_result.training_experience != null) {
                        if (resumeInfo.english_parsing_result.training_experience.Count > 0) {
                            strKeyWord += "********************培训经历******************************\n";
                            for (int i = 0; i < resumeInfo.english_parsing_result.training_experience.Count; i++) {
                                strKeyWord += "培训" + (i + 1).ToString() + "：";
                                // The variable is named work but holds a training_experience
                                // entry.
                                SelsaRio.Logic.training_experience work = resumeInfo.english_parsing_result.training_experience[i];
                                strKeyWord += "开始时间：" + work.start_time_year + "-" + work.start_time_month + "\n";
                                strKeyWord += "结束时间：" + work.end_time_year + "-" + work.end_time_month + "\n";
                                if (work.organization_name != null) {
                                    strKeyWord += "培训机构名称：" + work.organization_name + "\n";
                                }
                                if (work.location != null) {
                                    strKeyWord += "地点：" + work.location + "\n";
                                }
                                if (work.subject != null) {
                                    strKeyWord += "培训主题：" + work.subject + "\n";
                                }
                                strKeyWord += "\n";
                                strKeyWord += work.description;
                                strKeyWord += "\n";


                            }
                        }
                    }

                    #endregion

                } else {
                    #region//返回结果中的个人信息

                    // This branch sets the same F fields as the English one but builds no labelled
                    // text except the project text in PPX1, and it reads no training entries. The
                    // same null rules apply: a null basic_info or contact_info throws and ends the
                    // mapping.
                    if (resumeInfo.parsing_result.basic_info.name != null) {
                        F.Pusernamejob = resumeInfo.parsing_result.basic_info.name;
                    }

                    if (resumeInfo.parsing_result.basic_info.gender != null) {
                        F.PjobuseSex = resumeInfo.parsing_result.basic_info.gender;
                    }

                    if (resumeInfo.parsing_result.basic_info.date_of_birth != null) {
                        F.PbirthDay = resumeInfo.parsing_result.basic_info.date_of_birth;
                    }

                    if (resumeInfo.parsing_result.basic_info.age != null) {
                        // This is the same birth-year fallback as in the English branch: a blank
                        // PbirthDay and an age that IsNum accepts give the current year minus the
                        // age.
                        if (F.PbirthDay.Trim() == "" && TWebShareData.IsNum(resumeInfo.parsing_result.basic_info.age)) {
                            F.PbirthDay = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(resumeInfo.parsing_result.basic_info.age));
                        }
                    }
                    if (resumeInfo.parsing_result.basic_info.degree != null) {
                        F.Pxueli = resumeInfo.parsing_result.basic_info.degree;
                    }
                    if (resumeInfo.parsing_result.basic_info.current_position != null) {
                        F.PF4 = resumeInfo.parsing_result.basic_info.current_position;
                    }
                    if (resumeInfo.parsing_result.basic_info.school_name != null) {
                        F.PA0206 = resumeInfo.parsing_result.basic_info.school_name;
                    }

                    if (resumeInfo.parsing_result.contact_info.phone_number != null) {
                        F.Pphone51job = resumeInfo.parsing_result.contact_info.phone_number;
                    }

                    if (resumeInfo.parsing_result.contact_info.email != null) {
                        F.Pemail = resumeInfo.parsing_result.contact_info.email;
                    }

                    if (resumeInfo.parsing_result.basic_info.birthplace != null) {
                        F.PhukouAdd = resumeInfo.parsing_result.basic_info.birthplace;
                    }
                    if (resumeInfo.parsing_result.basic_info.detailed_location != null) {
                        F.PjuzhuAdd = resumeInfo.parsing_result.basic_info.current_location;
                    }
                    if (resumeInfo.parsing_result.basic_info.school_name != null) {
                        F.PSchool = resumeInfo.parsing_result.basic_info.school_name;
                    }
                    if (resumeInfo.parsing_result.basic_info.industry != null) {
                        F.PA0203 = resumeInfo.parsing_result.basic_info.industry;
                        F.PA0203 = resumeInfo.parsing_result.basic_info.industry;
                    }

                    if (resumeInfo.parsing_result.basic_info.expect_location != null) {
                        F.PA0202 = resumeInfo.parsing_result.basic_info.expect_location;
                    }
                    if (resumeInfo.parsing_result.basic_info.current_salary != null) {
                        F.PannualSalary = resumeInfo.parsing_result.basic_info.current_salary;
                    }
                    #endregion

                    #region//返回结果中的技能及自我评价
                    // Only self_evaluation is read from others here; the skill, language,
                    // certificate and award arrays are not read in this branch.
                    if (resumeInfo.parsing_result.others != null) {
                        if (resumeInfo.parsing_result.others.self_evaluation != null) {
                            F.PAdvantage = resumeInfo.parsing_result.others.self_evaluation;
                        }
                    }
                    #endregion
                    #region//返回结果中的教育经历
                    // Education entries map to TWork exactly as in the English branch, with the
                    // same year-month joining.
                    if (resumeInfo.parsing_result.education_experience != null) {
                        if (resumeInfo.parsing_result.education_experience.Count > 0) {
                            for (int i = 0; i < resumeInfo.parsing_result.education_experience.Count; i++) {
                                SelsaRio.Logic.education_experience education = resumeInfo.parsing_result.education_experience[i];
                                PribeTor.TWork edu = new PribeTor.TWork();
                                edu.strBegin = education.start_time_year + "-" + education.start_time_month;
                                edu.strEnd = education.end_time_year + "-" + education.end_time_month;
                                edu.strCompany = education.school_name;
                                edu.strDept = education.major;
                                edu.strTitle = education.degree;
                                F.alEducation.Add(edu);
                            }
                        }
                    }
                    #endregion

                    #region//返回结果中的工作经历
                    if (resumeInfo.parsing_result.work_experience != null) {
                        if (resumeInfo.parsing_result.work_experience.Count > 0) {
                            // Work entries map to TWork exactly as in the English branch, in list
                            // order.
                            for (int i = 0; i < resumeInfo.parsing_result.work_experience.Count; i++) {
                                work_experience work = resumeInfo.parsing_result.work_experience[i];
                                PribeTor.TWork wor = new PribeTor.TWork();
                                wor.strBegin = work.start_time_year + "-" + work.start_time_month;
                                wor.strEnd = work.end_time_year + "-" + work.end_time_month;
                                wor.strCompany = work.company_name;
                                wor.strTitle = work.job_title;
                                wor.strDept = work.department;
                                wor.strDetail = work.description;
                                F.alWork.Add(wor);
                            }
                        }
                    }
                    #endregion
                    #region//返回结果中的项目经历
                    // As in the English branch, an empty list sets PPX1 to an empty string and a
                    // null list leaves it unchanged.
                    if (resumeInfo.parsing_result.project_experience != null) {
                        string strPX = "";
                        for (int i = 0; i < resumeInfo.parsing_result.project_experience.Count; i++) {
                            strPX += "项目" + (i + 1).ToString() + "：";
                            SelsaRio.Logic.project_experience project = resumeInfo.parsing_result.project_experience[i];
                            PribeTor.TWork pro = new PribeTor.TWork();
                            pro.strBegin = project.start_time_year + "-" + project.start_time_month;
                            pro.strEnd = project.end_time_year + "-" + project.end_time_month;
                            // strCompany gets project_name here, whereas the English branch uses
                            // company_name.
                            pro.strCompany = project.project_name;
                            pro.strTitle = project.job_title;
                            pro.strDetail = project.description;
                            F.alProject.Add(pro);
                            strPX += "开始时间：" + project.start_time_year + "-" + project.start_time_month + "\n";
                            strPX += "结束时间：" + project.end_time_year + "-" + project.end_time_month + "\n";
                            if (project.project_name != null) {
                                strPX += "项目名称：" + project.project_name + "\n";
                            }
                            if (project.company_name != null) {
                                strPX += "项目所属公司：" + project.company_name + "\n";
                            }
                            if (project.location != null) {
                                strPX += "地点：" + project.location + "\n";
                            }
                            if (project.job_title != null) {
                                strPX += "项目职位：" + project.job_title + "\n";
                            }
                            if (project.description != null) {
                                strPX += "项目描述：" + project.description + "\n";
                            }
                            strPX += "\n";
                        }
                        // PPX1 holds all project blocks joined in list order, replacing any
                        // earlier value.
                        F.PPX1 = strPX;
                    }
                    #endregion

                }
            } catch (Exception) {

            }

            // Reached both on success and after a caught exception, so the return value cannot
            // tell a complete mapping from a partial one. F itself is never null.
            return F;

            #endregion
        }

        #endregion
    }
    #endregion

    #region 解析JSON结果类

    /// <summary>
    /// Top-level shape of one parse response. Newtonsoft.Json, which this file imports, binds JSON
    /// keys to properties by name, so these snake_case names tie each key to its property, and
    /// renaming one changes what gets filled.
    /// </summary>
    public class ResumeResult {
        /// <summary>
        /// avatar_data and avatar_url are kept as plain strings; ModifyResume reads neither.
        /// </summary>
        public string avatar_data {
            get;
            set;
        }

        public string avatar_url {
            get;
            set;
        }

        public string client_id {
            get;
            set;
        }

        public string cv_id {
            get;
            set;
        }

        /// <summary>
        /// cv_language decides which of the two parsing results ModifyResume reads; only "en"
        /// selects english_parsing_result.
        /// </summary>
        public string cv_language {
            get;
            set;
        }

        public string cv_name {
            get;
            set;
        }

        /// <summary>
        /// Shares the parsing_result type with the parsing_result property, so one set of classes
        /// describes both results.
        /// </summary>
        public parsing_result english_parsing_result {
            get;
            set;
        }

        /// <summary>
        /// ModifyResume does not inspect errorcode or errormessage before mapping.
        /// </summary>
        public string errorcode {
            get;
            set;
        }

        public string errormessage {
            get;
            set;
        }

        public string file_ext {
            get;
            set;
        }

        public string file_name {
            get;
            set;
        }

        public string hash_id {
            get;
            set;
        }

        /// <summary>
        /// C# allows a property to carry the same name as its type.
        /// </summary>
        public parsing_result parsing_result {
            get;
            set;
        }

        public string src_id {
            get;
            set;
        }

        public string src_site {
            get;
            set;
        }

        /// <summary>
        /// updated_time and version stay as strings and are never parsed.
        /// </summary>
        public string updated_time {
            get;
            set;
        }

        public string version {
            get;
            set;
        }
    }

    /// <summary>
    /// Sections of one parse: single objects for basic data, contact data and others, and lists for
    /// each kind of experience. Newtonsoft leaves any of them null when its key is absent;
    /// ModifyResume checks for that only on others and the lists.
    /// </summary>
    public class parsing_result {
        public basic_info basic_info {
            get;
            set;
        }

        public contact_info contact_info {
            get;
            set;
        }

        public System.Collections.Generic.List<education_experience> education_experience {
            get;
            set;
        }

        public others others {
            get;
            set;
        }

        public System.Collections.Generic.List<project_experience> project_experience {
            get;
            set;
        }

        /// <summary>
        /// resume_rawtext is not read by ModifyResume.
        /// </summary>
        public string resume_rawtext {
            get;
            set;
        }

        /// <summary>
        /// ModifyResume copies nothing from social_experience entries.
        /// </summary>
        public System.Collections.Generic.List<social_experience> social_experience {
            get;
            set;
        }

        public System.Collections.Generic.List<training_experience> training_experience {
            get;
            set;
        }

        public System.Collections.Generic.List<work_experience> work_experience {
            get;
            set;
        }
    }

    /// <summary>
    /// Every field is a string, including age, salary and the year fields, so any numeric use has
    /// to convert at that point, as the age fallback in ModifyResume does.
    /// </summary>
    public class basic_info {
        /// <summary>
        /// age is text; ModifyResume converts it with int.Parse only after TWebShareData.IsNum
        /// accepts it.
        /// </summary>
        public string age {
            get;
            set;
        }

        public string birthplace {
            get;
            set;
        }

        public string current_company {
            get;
            set;
        }

        public string current_location {
            get;
            set;
        }

        public string current_position {
            get;
            set;
        }

        public string current_salary {
            get;
            set;
        }

        public string current_status {
            get;
            set;
        }

        /// <summary>
        /// date_of_birth is copied verbatim into PbirthDay, in whatever format the parser returns.
        /// </summary>
        public string date_of_birth {
            get;
            set;
        }

        public string degree {
            get;
            set;
        }

        public string desired_industry {
            get;
            set;
        }

        public string desired_position {
            get;
            set;
        }

        public string desired_salary {
            get;
            set;
        }

        public string detailed_location {
            get;
            set;
        }

        public string ethnic {
            get;
            set;
        }

        public string expect_location {
            get;
            set;
        }

        public string gender {
            get;
            set;
        }

        public string industry {
            get;
            set;
        }

        public string lastupdate_time {
            get;
            set;
        }

        public string major {
            get;
            set;
        }

        public string marital_status {
            get;
            set;
        }

        public string name {
            get;
            set;
        }

        public string national_identity_number {
            get;
            set;
        }

        public string num_work_experience {
            get;
            set;
        }

        public string political_status {
            get;
            set;
        }

        public string professional_level {
            get;
            set;
        }

        public string recent_graduate_year {
            get;
            set;
        }

        public string school_name {
            get;
            set;
        }

        public string school_type {
            get;
            set;
        }

        public string work_start_year {
            get;
            set;
        }

        public string zipcode {
            get;
            set;
        }
    }

    /// <summary>
    /// phone_number and email reach F in both branches; QQ, wechat and home_phone_number appear
    /// only in the English text.
    /// </summary>
    public class contact_info {
        public string QQ {
            get;
            set;
        }

        public string email {
            get;
            set;
        }

        public string home_phone_number {
            get;
            set;
        }

        public string phone_number {
            get;
            set;
        }

        public string wechat {
            get;
            set;
        }
    }

    /// <summary>
    /// Dates are split into separate year and month strings, which ModifyResume joins with a
    /// hyphen.
    /// </summary>
    public class education_experience {
        public string GPA {
            get;
            set;
        }

        public string abroad {
            get;
            set;
        }

        public string abroad_country {
            get;
            set;
        }

        public string courses {
            get;
            set;
        }

        public string degree {
            get;
            set;
        }

        public string department {
            get;
            set;
        }

        public string end_time_month {
            get;
            set;
        }

        public string end_time_year {
            get;
            set;
        }

        public string location {
            get;
            set;
        }

        public string major {
            get;
            set;
        }

        public string ranking {
            get;
            set;
        }

        public string school_level {
            get;
            set;
        }

        public string school_name {
            get;
            set;
        }

        public string school_rank {
            get;
            set;
        }

        public string start_time_month {
            get;
            set;
        }

        public string start_time_year {
            get;
            set;
        }

        /// <summary>
        /// still_active is a string here but an int in the project, social, training and work entry
        /// classes. In those classes a JSON value that cannot convert to a number cannot be bound.
        /// </summary>
        public string still_active {
            get;
            set;
        }

        public string study_model {
            get;
            set;
        }
    }

    /// <summary>
    /// In the English branch each string array becomes one text line per element under its banner.
    /// self_evaluation feeds PAdvantage in both branches.
    /// </summary>
    public class others {
        public string[] awards {
            get;
            set;
        }

        public string[] business_skills {
            get;
            set;
        }

        public string[] certificate {
            get;
            set;
        }

        public string[] it_skills {
            get;
            set;
        }

        public string[] language {
            get;
            set;
        }

        public string self_evaluation {
            get;
            set;
        }

        public string[] skills {
            get;
            set;
        }
    }
    /// <summary>
    /// ModifyResume reads the dates, project and company names, location, job title and
    /// description, but never job_function, skills or still_active.
    /// </summary>
    public class project_experience {
        public string company_name {
            get;
            set;
        }

        public string description {
            get;
            set;
        }

        public string end_time_month {
            get;
            set;
        }

        public string end_time_year {
            get;
            set;
        }

        public string job_function {
            get;
            set;
        }

        public string job_title {
            get;
            set;
        }

        public string location {
            get;
            set;
        }

        public string project_name {
            get;
            set;
        }

        public string[] skills {
            get;
            set;
        }

        public string start_time_month {
            get;
            set;
        }

        public string start_time_year {
            get;
            set;
        }

        /// <summary>
        /// still_active is an int here, unlike the string field of the same name in
        /// education_experience.
        /// </summary>
        public int still_active {
            get;
            set;
        }
    }

    /// <summary>
    /// Uses the same split year and month date layout as the other entry classes, with
    /// organization, department, location, job title and description fields.
    /// </summary>
    public class social_experience {
        public string start_time_year {
            get;
            set;
        }

        public string start_time_month {
            get;
            set;
        }

        public string end_time_year {
            get;
            set;
        }

        public string end_time_month {
            get;
            set;
        }

        public int still_active {
            get;
            set;
        }

        public string organization_name {
            get;
            set;
        }

        public string department {
            get;
            set;
        }

        public string location {
            get;
            set;
        }

        public string job_title {
            get;
            set;
        }

        public string description {
            get;
            set;
        }

    }

    /// <summary>
    /// Only the English branch of ModifyResume reads training entries, and only into the labelled
    /// text.
    /// </summary>
    public class training_experience {
        public string start_time_year {
            get;
            set;
        }

        public string start_time_month {
            get;
            set;
        }

        public string end_time_year {
            get;
            set;
        }

        public string end_time_month {
            get;
            set;
        }

        public int still_active {
            get;
            set;
        }

        public string organization_name {
            get;
            set;
        }

        public string location {
            get;
            set;
        }

        public string subject {
            get;
            set;
        }

        public string description {
            get;
            set;
        }

    }

    /// <summary>
    /// ModifyResume never reads salary, underling_num, report_to, job_function or skills from a
    /// work entry.
    /// </summary>
    public class work_experience {
        public string start_time_year {
            get;
            set;
        }

        public string start_time_month {
            get;
            set;
        }

        public string end_time_year {
            get;
            set;
        }

        public string end_time_month {
            get;
            set;
        }

        public int still_active {
            get;
            set;
        }

        public string company_name {
            get;
            set;
        }

        public string department {
            get;
            set;
        }

        public string location {
            get;
            set;
        }

        public string job_title {
            get;
            set;
        }

        public string description {
            get;
            set;
        }

        public string industry {
            get;
            set;
        }

        public string job_function {
            get;
            set;
        }

        public string company_size {
            get;
            set;
        }

        public string company_type {
            get;
            set;
        }

        public string salary {
            get;
            set;
        }

        public string underling_num {
            get;
            set;
        }

        public string report_to {
            get;
            set;
        }

        public string[] skills {
            get;
            set;
        }
    }
    #endregion
}
