/*
 * Turns a loosely typed candidate into the typed Candidate model. Every property here is object,
 * so it can receive either a plain scalar or JSON text for nested data. Scalars go through
 * TryString, TryInt or TryBoolean, while nested values go through private Convert_* helpers. Most
 * helpers return null on blank input, deserialize with JsonConvert when CheckJosnObject accepts
 * the text, and otherwise fall back to an id-only object, an OptionDB lookup or an empty Tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity.PageModels;
using Newtonsoft.Json;
using SelsaRio.Core;

namespace SelsaRio.Entity.ConvertModels
{
    public class ConvertCandidate
    {
        /// <summary>
        /// No property is validated or converted on assignment; bad values surface only when
        /// ConvertToStandarModel runs.
        /// </summary>
        public object experience_count { get; set; }
        public object status { get; set; }
        public object note_count { get; set; }
        public object shortlist_count { get; set; }
        public object attachment_count { get; set; }
        public object dayNull { get; set; }
        public object monthNull { get; set; }
        public object inrequest { get; set; }
        public object owner { get; set; }
        //候选人目前英文程度
        public object english_level { get; set; }
        //教育背景
        public object education { get; set; }
        public object email2 { get; set; }
        public object id { get; set; }
        public object email1 { get; set; }
        public object city { get; set; }
        public object folders { get; set; }
        public object title { get; set; }
        public object tags { get; set; }
        public object islimited { get; set; }
        public object source { get; set; }
        public object dateOfBirth { get; set; }
        public object englishName { get; set; }
        public object type { get; set; }
        public object email { get; set; }
        public object function { get; set; }
        public object lastUpdate { get; set; }
        public object dateAdded { get; set; }
        public object email_count { get; set; }
        public object company { get; set; }
        public object monthnull { get; set; }
        public object addedBy { get; set; }
        public object chineseName { get; set; }
        public object linkedin { get; set; }
        public object address { get; set; }
        public object nationality { get; set; }
        public object function1 { get; set; }
        public object school { get; set; }
        public object function2 { get; set; }
        public object todo_count { get; set; }
        public object mobile { get; set; }
        public object gender { get; set; }
        public object industry { get; set; }
        public object lastUpdateDate { get; set; }
        public object annualSalary { get; set; }
        public object mobile1 { get; set; }
        public object mobile2 { get; set; }
        public object experiences { get; set; }

        //转换状态
        private Option Convert_Status(object status)
        {
            // Unlike the other helpers there is no blank check and no fallback: any status that
            // CheckJosnObject rejects gives a null status.
            Option option = null;
            if (status.CheckJosnObject())
            {
                option = JsonConvert.DeserializeObject<Option>(status.TryString());
            }
            return option;
        }

        //转换 create owner
        private Owner Convert_Owner(object owner)
        {
            Owner _owner = null;

            // Blankness is judged on the TryString text with IsNullOrWhiteSpace, so
            // whitespace-only input also counts as empty.
            bool is_empty = string.IsNullOrWhiteSpace(owner.TryString());
            //创建者为空，则不转换
            if (is_empty) return _owner;
            // A plain scalar such as 12 becomes an Owner with only id set, from TryInt. The same
            // helper also converts addedBy.
            bool check = owner.CheckJosnObject();
            if (check)
            {
                _owner = JsonConvert.DeserializeObject<Owner>(owner.TryString());
            }
            else
            {
                _owner = new Owner()
                {
                    id = owner.TryInt()
                };
            }
            return _owner;
        }

        //转换english_level
        private Option Convert_English_Level(object english)
        {
            Option english_option = null;
            bool is_empty = string.IsNullOrWhiteSpace(english.TryString());
            if (is_empty) return english_option;
            bool check = english.CheckJosnObject();
            if (check)
            {
                english_option = JsonConvert.DeserializeObject<Option>(english.TryString());
            }
            else
            {
                // Searches every option OptionDB.GetOptions() returns by code. SingleOrDefault
                // gives null when none matches and throws InvalidOperationException when several
                // share the code, which aborts the whole conversion.
                english_option = OptionDB.GetOptions().SingleOrDefault(p => p.code == english.TryString());
            }
            return english_option;
        }

        //转换
        private Option Convert_Education(object education)
        {
            Option education_option = null;
            bool is_empty = string.IsNullOrWhiteSpace(education.TryString());
            if (is_empty) return education_option;
            bool check = education.CheckJosnObject();
            if (check)
            {
                education_option = JsonConvert.DeserializeObject<Option>(education.TryString());
            }
            else
            {
                // Uses the same lookup as english_level, so both fields resolve plain codes
                // against the same OptionDB list and share its no-match and duplicate-code rules.
                education_option = OptionDB.GetOptions().SingleOrDefault(p => p.code == education.TryString());
            }
            return education_option;
        }

        //转换城市 转换行业
        private Tree Convert_Tree(object tree)
        {
            Tree _city = null;

            bool is_empty = string.IsNullOrWhiteSpace(tree.TryString());
            //城市为空，则不转换
            if (is_empty) return _city;
            bool check = tree.CheckJosnObject();
            if (check)
            {
                _city = JsonConvert.DeserializeObject<Tree>(tree.TryString());
            }
            else
            {
                // A non-blank value that is not JSON yields a new empty Tree rather than null, so
                // its text is not carried over. city and industry both use this helper.
                _city = new Tree();
            }
            return _city;
        }


        /// <summary>
        /// 转换文件夹
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private List<int> Convert_FolderList(object obj)
        {
            if (obj == null) return null;
            // The JSON is read as a list of Folder and each folder's id is kept.
            List<Folder> folderList = JsonConvert.DeserializeObject<List<Folder>>(obj.TryString());
            // The literal JSON null deserializes to a null list, which is passed on as null rather
            // than as an empty list. Each id goes through TryInt, so ids stored as text are
            // converted too.
            return folderList == null ? null : folderList.Select(f => f.id.TryInt()).ToList();
        }

        //转换标签
        private List<string> Convert_Tags(object obj)
        {
            if (obj == null) return null;
            // Splits on commas without trimming, so "a, b" gives ["a", " b"], and a single tag
            // with no comma gives a one-item list.
            return obj.TryString().Split(',').ToList();
        }

        //转换果function
        private Option Convert_Function(object obj)
        {
            Option _function = null;

            bool is_empty = string.IsNullOrWhiteSpace(obj.TryString());
            //function为空，则不转换
            if (is_empty) return _function;
            bool check = obj.CheckJosnObject();
            if (check)
            {
                _function = JsonConvert.DeserializeObject<Option>(obj.TryString());
            }
            else
            {
                // As with owners, a plain scalar becomes an Option that carries only an id.
                // function, function1 and function2 all pass through here.
                _function = new Option()
                {
                    id = obj.TryInt()
                };
            }
            return _function;
        }

        private company Convert_Company(object obj)
        {
            company _company = null;

            bool is_empty = string.IsNullOrWhiteSpace(obj.TryString());
            //company为空，则不转换
            if (is_empty) return _company;
            bool check = obj.CheckJosnObject();
            if (check)
            {
                _company = JsonConvert.DeserializeObject<company>(obj.TryString());
            }
            else
            {
                // Same pattern as Convert_Function: a scalar yields a company with only id set
                // from TryInt, and JSON text is deserialized whole.
                _company = new company()
                {
                    id = obj.TryInt()
                };
            }
            return _company;
        }


        private List<experience> Convert_ExprienceList(object obj)
        {
            if (obj == null) return null;
            // There is no blank or CheckJosnObject test here, so the text goes straight to
            // JsonConvert, and anything that is not valid JSON for a list of experience throws,
            // failing the whole conversion.
            return JsonConvert.DeserializeObject<List<experience>>(obj.TryString());
        }

        /// <summary>
        /// Reads only the convertCandidate argument; the helpers use no instance state, so
        /// x.ConvertToStandarModel(y) converts y, and an instance can also convert itself.
        /// </summary>
        public Candidate ConvertToStandarModel(ConvertCandidate convertCandidate)
        {
            // Members are assigned in the order written, so an exception from any helper leaves no
            // Candidate at all. Some fields change type: note_count and other counts become ints
            // while experience_count stays a string, and dayNull and monthNull become bools while
            // monthnull stays a string.
            Candidate candidate = new Candidate()
            {
                experience_count = convertCandidate.experience_count.TryString(),
                status = this.Convert_Status(convertCandidate.status),
                note_count = convertCandidate.note_count.TryInt(),
                shortlist_count = convertCandidate.shortlist_count.TryInt(),
                attachment_count = convertCandidate.attachment_count.TryInt(),
                dayNull = convertCandidate.dayNull.TryBoolean(),
                monthNull = convertCandidate.monthNull.TryBoolean(),
                inrequest = convertCandidate.inrequest.TryBoolean(),
                owner = this.Convert_Owner(convertCandidate.owner),
                english_level = this.Convert_English_Level(convertCandidate.english_level),
                education = this.Convert_Education(convertCandidate.education),
                email2 = convertCandidate.email2.TryString(),
                id = convertCandidate.id.TryInt(),
                email1 = convertCandidate.email1.TryString(),
                city = this.Convert_Tree(convertCandidate.city),
                folders = this.Convert_FolderList(convertCandidate.folders),
                title = convertCandidate.title.TryString(),
                tags = Convert_Tags(convertCandidate.tags),
                islimited = convertCandidate.islimited.TryBoolean(),
                source = convertCandidate.source.TryString(),
                dateOfBirth = convertCandidate.dateOfBirth.TryString(),
                englishName = convertCandidate.englishName.TryString(),
                type = convertCandidate.type.TryString(),
                email = convertCandidate.email.TryString(),
                function = this.Convert_Function(convertCandidate.function),
                lastUpdate = convertCandidate.lastUpdate.TryString(),
                dateAdded = convertCandidate.dateAdded.TryString(),
                email_count = convertCandidate.email_count.TryInt(),
                company = this.Convert_Company(convertCandidate.company),
                monthnull = convertCandidate.monthnull.TryString(),
                addedBy = this.Convert_Owner(convertCandidate.addedBy),
                chineseName = convertCandidate.chineseName.TryString(),
                linkedin = convertCandidate.linkedin.TryString(),
                address = convertCandidate.address.TryString(),
                nationality = convertCandidate.nationality.TryString(),
                function1 = this.Convert_Function(convertCandidate.function1),
                school = convertCandidate.school.TryString(),
                function2 = this.Convert_Function(convertCandidate.function2),
                todo_count = convertCandidate.todo_count.TryInt(),
                mobile = convertCandidate.mobile.TryString(),
                gender = convertCandidate.gender.TryBoolean(),
                industry = this.Convert_Tree(convertCandidate.industry),
                lastUpdateDate = convertCandidate.lastUpdateDate.TryString(),
                annualSalary = convertCandidate.annualSalary.TryString(),
                mobile1 = convertCandidate.mobile1.TryString(),
                mobile2 = convertCandidate.mobile2.TryString(),
                experiences = this.Convert_ExprienceList(convertCandidate.experiences)
            };


            return candidate;

        }

    }
}
