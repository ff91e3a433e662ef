/*
 * Every list is built from rows or fixed strings turned into Option objects by NewOption.
 * Code-table lists read a code and a label column, and the two pipeline-status lists split the
 * full status list at code 60. Note-category lists come from "id|code|label" strings, unless the
 * module number is above zero and the self-defined flag is set. In that case they come from
 * KeyNoteCategory rows, whose field lists are serialized to JSON by SelfNoteCategories. The *Temp
 * methods return those same rows for the category editor, with the JSON parsed back into objects.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Option lists for data/options: code tables (BM_* rows: BM0000 code, MC0000 label) and note categories. Note
    /// categories are the fixed ones the note code knows (CandidateLogic.GetNoteCategoryTypeID,
    /// GlobalView.Getjobsubmission_note_categoryValue), or, with ySysParams RemarkItemSelfFlag=1, the user-defined
    /// ones of KeyNoteCategory (ModuleType 1 candidate, 2 client, 3 job order), whose id is category id + 100 as
    /// stored in the notes and whose ext lists the KeyNoteCategoryItem fields.
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {
        private static Option NewOption(int id, string code, string label, string type)
        {
            // Every option gets the same color, order "0" and a default ext of one required empty
            // field. The label fills name, value and zh_CN, while the code fills en_US.
            return new Option { id = id, code = code, name = label, value = label, zh_CN = label, en_US = code, type = type, color = "#86a7ff", order = "0", ext = "[{\"field\":\"\",\"required\":true}]" };
        }

        private static List<object> CodeOptions(string sql, string type, params object[] values)
        {
            List<object> list = new List<object>();
            foreach (DataRowView row in ParamSql.Query(sql, values))
            {
                // The trimmed code becomes both the option code and, through ObjectExtend.TryInt,
                // its numeric id.
                string code = row[0].ToString().Trim();
                list.Add(NewOption(ObjectExtend.TryInt(code), code, row[1].ToString().Trim(), type));
            }
            return list;
        }

        private static List<object> BMOptions(string table, string type)
        {
            // Rows with a null code are skipped. The table name is concatenated into the SQL, and
            // the callers here pass only fixed names.
            return CodeOptions("select BM0000,MC0000 from " + table + " where BM0000 is not null order by BM0000", type);
        }

        public List<object> CVStatus_SelectItem() { return BMOptions("BM_CVStatus", "candidate_status"); }
        public List<object> CUStatus_SelectItem() { return BMOptions("BM_CUStatus", "client_status"); }
        public List<object> todo_categorynew() { return BMOptions("BM_TodoCategory", "todo_category"); }
        public List<object> nationality() { return BMOptions("BM_Nation", "nationality"); }
        public List<object> title() { return BMOptions("BM_Title", "title"); }
        public List<object> english_levelNew() { return BMOptions("BM_CVF2", "english_level"); }
        public List<object> joborder_RecommendReport() { return BMOptions("BM_RecommendReport", "recommendation"); }
        public List<object> joborder_JD() { return BMOptions("BM_JD", "jd"); }
        public List<object> joborder_RF() { return BMOptions("BM_RF", "rf"); }
        /// <summary>
        /// Meeting categories come from KeyHYS (ID, HName) instead of a BM table, but are mapped
        /// the same way.
        /// </summary>
        public List<object> meet_hys() { return CodeOptions("select ID,HName from KeyHYS order by ID", "meet_category"); }

        /// <summary>Pipeline statuses (BM_KeyProjectResume_Status).</summary>
        public List<object> ProjectResume_jobsubmission_status() { return BMOptions("BM_KeyProjectResume_Status", "jobsubmission_status"); }

        /// <summary>The statuses before the offer stage (codes below 60).</summary>
        public List<object> ProjectResume_jobsubmission_status1() { return StatusPart(true); }

        /// <summary>The offer-stage statuses (codes 60 and up).</summary>
        public List<object> ProjectResume_jobsubmission_status2() { return StatusPart(false); }

        private List<object> StatusPart(bool beforeOffer)
        {
            // The two lists together partition the statuses by id. For example, code "55" gives id
            // 55 and falls in the pre-offer list, while "60" falls in the offer list. The cast
            // works because every item comes from NewOption.
            return ProjectResume_jobsubmission_status().FindAll(o => (((Option)o).id < 60) == beforeOffer);
        }

        private static List<object> NoteCategories(int moduleType, string type, params string[] fixedCodes)
        {
            // With module 0 the fixed list is always used. Otherwise the self-defined categories
            // replace the fixed list entirely, the Other entry included.
            if (moduleType > 0 && GlobalView.GetRemarkItemSelfFlagParam() == "1")
            {
                List<object> list = new List<object>();
                foreach (var category in SelfNoteCategories(moduleType))
                {
                    // The id is offset by 100, so category 3 becomes 103. The code serves as both
                    // code and label, and ext then carries the category's field JSON.
                    Option o = NewOption(category.Key + 100, category.Value[0], category.Value[0], type);
                    o.ext = category.Value[1];
                    list.Add(o);
                }
                return list;
            }
            List<object> fixedList = new List<object>();
            // fixedCodes holds id|code|label triples.
            foreach (string f in fixedCodes)
            {
                // Each entry splits into id, English code and Chinese label, and int.Parse throws
                // if the id part is not a number.
                string[] p = f.Split('|');
                fixedList.Add(NewOption(int.Parse(p[0]), p[1], p[2], type));
            }
            return fixedList;
        }

        /// <summary>KeyNoteCategory rows of a module: id → (code, JSON list of its fields).</summary>
        private static List<KeyValuePair<int, string[]>> SelfNoteCategories(int moduleType)
        {
            List<KeyValuePair<int, string[]>> result = new List<KeyValuePair<int, string[]>>();
            // A null ModuleType counts as module 1. Each category then runs one more query for its
            // items.
            foreach (DataRowView row in ParamSql.Query("select id,code from KeyNoteCategory where isnull(ModuleType,1)=@p0 order by id", moduleType))
            {
                // The direct cast requires the id column to come back as an int.
                int id = (int)row["id"];
                List<object> fields = new List<object>();
                // A null Required counts as not required, and a null Prompt becomes an empty
                // string.
                foreach (DataRowView item in ParamSql.Query("select ID,Field,isnull(Required,0) Required,isnull(Prompt,'') Prompt from KeyNoteCategoryItem where FID=@p0 order by ID", id))
                    fields.Add(new { itemid = item["ID"], field = item["Field"].ToString(), required = item["Required"].ToString() == "1", Prompt = item["Prompt"].ToString() });
                // Element 0 of the array is the category code, and element 1 is the JSON of its
                // fields.
                result.Add(new KeyValuePair<int, string[]>(id, new[] { row["code"].ToString(), JsonConvert.SerializeObject(fields) }));
            }
            return result;
        }

        /// <summary>
        /// The shared Other entry has id 98, and every fixed list ends with it.
        /// </summary>
        private const string OtherNote = "98|Other|其他";

        public List<object> candidate_note_category()
        {
            // The fixed candidate ids are 1, 5, 6 and 98.
            return NoteCategories(1, "candidate_note_category", "1|Candidate Call|候选人电话", "5|Candidate Interview|顾问面试", "6|Candidate Interview 2|顾问面试 详细", OtherNote);
        }

        /// <summary>
        /// Module 0, so the self-defined candidate categories never apply to phone notes.
        /// </summary>
        public List<object> candidatephone_note_category() { return NoteCategories(0, "candidatephone_note_category", "1|Candidate Call|候选人电话", OtherNote); }

        public List<object> customer_note_category()
        {
            return NoteCategories(2, "client_note_category", "10|Contact Call|客户电话", "15|Contact Meeting|客户拜访", OtherNote);
        }

        public List<object> joborder_note_category() { return NoteCategories(3, "joborder_note_category", OtherNote); }
        public List<object> document_note_category() { return NoteCategories(0, "document_note_category", OtherNote); }
        public List<object> knowledge_note_category() { return NoteCategories(0, "knowledge_note_category", OtherNote); }
        public List<object> invoice_note_category() { return NoteCategories(0, "invoice_note_category", OtherNote); }
        public List<object> user_note_category() { return NoteCategories(0, "user_note_category", OtherNote); }

        public List<object> jobsubmission_note_category()
        {
            // Pipeline note ids run from 1 to 11, plus 98.
            return NoteCategories(0, "jobsubmission_note_category", "1|Screening|人才筛选", "2|Recommend Consultant|推荐顾问", "3|Recommend BD|推荐BD",
                "4|Interview Feedback|面试反馈", "5|Reference Check|背景调查", "6|Consultant Interview|顾问电话面试", "7|Consultant F2F|顾问见面面试",
                "8|CVSent Feedback|推荐客户反馈", "9|getPhone|获得联系方式", "10|getInterview|安排面试", "11|Remark|备注", OtherNote);
        }

        /// <summary>Candidate note categories without their field lists.</summary>
        public object candidate_note_categorysimple()
        {
            // NoteCategories builds a new list on each call, so clearing ext here changes only the
            // returned objects.
            List<object> list = candidate_note_category();
            foreach (Option o in list) o.ext = null;
            return list;
        }

        // The user-defined categories of a module with their fields, as the category editor (ModifyNoteClass,
        // ModifyNoteItem, DeleteNoteClass, DeleteNoteItem) works on them.
        private static object NoteCategoryEditor(int moduleType)
        {
            List<object> list = new List<object>();
            foreach (var category in SelfNoteCategories(moduleType))
                list.Add(new { id = category.Key, code = category.Value[0], items = JsonConvert.DeserializeObject(category.Value[1]) });
            return list;
        }

        /// <summary>
        /// Module numbers match NoteCategories: 1 candidate, 2 client, 3 job order.
        /// </summary>
        public object candidate_note_categoryTemp() { return NoteCategoryEditor(1); }
        public object customer_note_categoryTemp() { return NoteCategoryEditor(2); }
        public object joborder_note_categoryTemp() { return NoteCategoryEditor(3); }
    }
}
