/*
 * Data shapes for the records attached to a job submission (Shortlist, CVSent, OfferAssign, Email,
 * ClientInterview, ReferranceCheck, Note, OfferSign, Onboard, Invoice, Reject and variants), plus
 * a few report containers for plans, management levels and KPI figures. Every class implementing
 * i_joborder_shortlist_detail carries a jobsubmission, a type string and a
 * joborder_shortlist_detail_user, so mixed details can all be referenced through that interface.
 * Dates are kept as strings and no class parses or checks them. Only the two invoice classes have
 * constructors; everywhere else reference properties start as null.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// The smallest detail: submission id, time added, type tag and acting user, with no id of its
    /// own.
    /// </summary>
    public class joborder_shortlist_detail_Shortlist : i_joborder_shortlist_detail
    {
        public int jobsubmission
        {
            get;
            set;
        }

        public string dateAdded
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a numeric id and a free-text note to the Shortlist fields.
    /// </summary>
    public class joborder_shortlist_detail_CVSent : i_joborder_shortlist_detail
    {
        public int jobsubmission
        {
            get;
            set;
        }

        public string dateAdded
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string note { get; set; }
    }

    /// <summary>
    /// Same as CVSent plus a remark string; neither text field has a length or format rule here.
    /// </summary>
    public class joborder_shortlist_detail_CVSentMoreField : i_joborder_shortlist_detail
    {
        public int jobsubmission
        {
            get;
            set;
        }

        public string dateAdded
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string note { get; set; }
        public string remark { get; set; }
    }
    public class joborder_shortlist_detail_OfferAssign : i_joborder_shortlist_detail
    {
        public int jobsubmission
        {
            get;
            set;
        }

        public string dateAdded
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }

        /// <summary>
        /// AssignMoney is a float, so amounts keep only about seven significant digits.
        /// </summary>
        public float AssignMoney { get; set; }
        public string note { get; set; }
        /// <summary>
        /// PayStep is an int with no range check here; the three PayStep dates are separate
        /// strings, and nothing ties how many are filled to PayStep.
        /// </summary>
        public int PayStep { get; set; }
        public int AssignID { get; set; }
        public bool active { get; set; }
        public string PayStep1Date { get; set; }
        public string PayStep2Date { get; set; }
        public string PayStep3Date { get; set; }
    }

    /// <summary>
    /// to, cc and bcc are each a single string rather than a list, so several recipients must share
    /// one string.
    /// </summary>
    public class joborder_shortlist_detail_Email : i_joborder_shortlist_detail
    {


        public string category { get; set; }
        public bool status { get; set; }
        public string dateAdded { get; set; }
        /// <summary>
        /// attachment is an int, not a collection, so it holds a number rather than the files
        /// themselves.
        /// </summary>
        public int attachment { get; set; }
        public string to { get; set; }
        public string cc { get; set; }
        public string mbox { get; set; }
        public string external_type { get; set; }
        public int jobsubmission { get; set; }
        /// <summary>
        /// message_id, external_id and id are separate ints; nothing here links them.
        /// </summary>
        public int message_id { get; set; }
        public string bcc { get; set; }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public int template { get; set; }
        public string type { get; set; }
        public string content { get; set; }
        public string _from { get; set; }
        public string from_email { get; set; }
        public int external_id { get; set; }
        public int id { get; set; }
        public string subject { get; set; }
    }
    public class joborder_shortlist_detail_ClientInterview : i_joborder_shortlist_detail
    {

        public string dateAdded { get; set; }
        /// <summary>
        /// interviewer1, interviewer2 and interviewer are three independent ints and
        /// customInterviewer is free text; none is required or checked against another.
        /// </summary>
        public int interviewer1 { get; set; }
        public int interviewer2 { get; set; }
        public string customInterviewer { get; set; }
        public int round { get; set; }
        public int jobsubmission { get; set; }
        public string date { get; set; }


        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public int delta { get; set; }
        public bool active { get; set; }
        public int interviewer { get; set; }

        public string type { get; set; }
        public string note { get; set; }

        public int id { get; set; }

        /// <summary>
        /// final is an int rather than a bool, so any value, not just 0 or 1, can be stored.
        /// </summary>
        public int final { get; set; }

        public string InterviewStatus { get; set; }

        public int kpiuser { get; set; }


        public string feedback { get; set; }

        public string contact { get; set; }

        public string address { get; set; }
    }

    /// <summary>
    /// rcDate, rcResult and rcPeople are strings, and this class has no dateAdded, unlike most
    /// details.
    /// </summary>
    public class joborder_shortlist_detail_ReferranceCheck : i_joborder_shortlist_detail
    {

        public int jobsubmission { get; set; }
        public string rcDate { get; set; }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string rcContent { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public string rcResult { get; set; }
        public string rcPeople { get; set; }
        public string type { get; set; }
        public int id { get; set; }

    }
    /// <summary>
    /// Unlike the other details, id and jobsubmission are strings and category and status are
    /// Option objects, so comparing with the int-keyed classes needs a conversion first.
    /// </summary>
    public class joborder_shortlist_detail_Note : i_joborder_shortlist_detail
    {
        public string id { get; set; }
        public Option category { get; set; }

        public string jobsubmission { get; set; }
        public string type { get; set; }
        public string external_type { get; set; }
        public Option status
        {
            get;
            set;
        }


        public string dateAdded { get; set; }
        public string date { get; set; }

        /// <summary>
        /// is_deleted is a string here but a bool on note_note.
        /// </summary>
        public string is_deleted { get; set; }
        /// <summary>
        /// Null until set; each entry is a field/value string pair.
        /// </summary>
        public List<joborder_shortlist_detail_Note_item> items
        {
            get;
            set;
        }
        public string external_id { get; set; }

        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
    }
    public class joborder_shortlist_detail_OfferSign : i_joborder_shortlist_detail
    {
        public string dateAdded { get; set; }
        public string salaryStructure { get; set; }
        public int jobsubmission { get; set; }
        /// <summary>
        /// annualSalary and fee are ints, so fractional amounts cannot be held, unlike the float
        /// amounts on the invoice class.
        /// </summary>
        public int annualSalary { get; set; }
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string signDate { get; set; }
        public bool active { get; set; }
        public string onboardDate { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public string statusly { get; set; }
        /// <summary>
        /// Holds lyitem lines and is null until assigned.
        /// </summary>
        public List<lyitem> details { get; set; }

        public int fee { get; set; }
        public string notestatus { get; set; }

    }
    /// <summary>
    /// Not tied to a submission: details holds planitem rows, and current, count and pages are
    /// independent ints that this class does not keep consistent with details.
    /// </summary>
    public class desktop_plan_details
    {
        public string type { get; set; }

        /// <summary>
        /// datetype is an int while datebegin and dateend are unparsed strings.
        /// </summary>
        public int datetype { get; set; }
        public string datebegin { get; set; }
        public string dateend { get; set; }
        public List<planitem> details { get; set; }
        public int pid { get; set; }

        public int current { get; set; }
        public int count { get; set; }
        public int pages { get; set; }

    }

    /// <summary>
    /// One userid with four level ints; nothing here orders or validates them.
    /// </summary>
    public class managementlevel
    {
        public int userid { get; set; }
        public int level1 { get; set; }
        public int level2 { get; set; }
        public int level3 { get; set; }
        public int level4 { get; set; }
    }

    /// <summary>
    /// Groups tzkpiitem rows under an int type.
    /// </summary>
    public class tzkpitypeitem_details
    {
        public int type { get; set; }
        public List<tzkpiitem> details { get; set; }
    }
    /// <summary>
    /// Groups cvsentinterviewpercentage rows under an int pid.
    /// </summary>
    public class cvsentinterviewpercentage_details
    {
        public int pid { get; set; }
        public List<cvsentinterviewpercentage> details { get; set; }
    }

    /// <summary>
    /// Groups kpimoneyitem rows under a year kept as a string.
    /// </summary>
    public class kpimoneyitem_details
    {
        public string year { get; set; }
        public List<kpimoneyitem> details { get; set; }
    }

    public class joborder_shortlist_detail_Onboard : i_joborder_shortlist_detail
    {
        public string probationDate { get; set; }
        public string dateAdded { get; set; }
        public int jobsubmission { get; set; }
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string onboardDate { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        /// <summary>
        /// charge, tax and invoice are strings, so any amounts in them are text rather than
        /// numbers.
        /// </summary>
        public string charge { get; set; }
        public string tax { get; set; }
        public string invoice { get; set; }
        public string statusobd { get; set; }
        public string notestatus { get; set; }
        public string note { get; set; }
        /// <summary>
        /// remindInterval is also a string; no unit or format is applied here.
        /// </summary>
        public string remindInterval { get; set; }

    }
    /// <summary>
    /// Close to Onboard, but its invoice field is named invoice1 and it has no remindInterval, so
    /// values must be copied field by field between the two.
    /// </summary>
    public class joborder_shortlist_detail_OnboardApp : i_joborder_shortlist_detail
    {
        public string probationDate { get; set; }
        public string dateAdded { get; set; }
        public int jobsubmission { get; set; }
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string onboardDate { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public string charge { get; set; }
        public string tax { get; set; }
        public string invoice1 { get; set; }

        public string statusobd { get; set; }
        public string notestatus { get; set; }
        public string note { get; set; }

    }
    public class joborder_shortlist_detail_Invoice : i_joborder_shortlist_detail
    {
        /// <summary>
        /// Starts assignments as an empty list so Add works on a new object; the setter can still
        /// replace it with null.
        /// </summary>
        public joborder_shortlist_detail_Invoice()
        {
            assignments = new List<assignment>();
        }
        public int joborder { get; set; }
        /// <summary>
        /// invoiceAmount, paymentReceived and feeCharge are floats, while the dates around them
        /// stay strings.
        /// </summary>
        public float invoiceAmount { get; set; }
        public string invalidReason { get; set; }

        public string clientContract { get; set; }
        public int jobsubmission { get; set; }
        public int candidate { get; set; }
        public int id { get; set; }
        public string note { get; set; }
        public string paymentReceivedDate { get; set; }
        public string type { get; set; }
        public string status { get; set; }
        public string dateAdded { get; set; }
        public string finance { get; set; }
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
        public string sentDate { get; set; }
        public bool active { get; set; }
        public float paymentReceived { get; set; }
        public string lastUpdateDate { get; set; }
        public int client { get; set; }
        public string receiver { get; set; }
        public string estimatepaymentReceivedDate { get; set; }
        public float feeCharge { get; set; }

        public string customReceiver { get; set; }
        public List<assignment> assignments { get; set; }

    }
    public class joborder_shortlist_detail_Invoice_new : i_joborder_shortlist_detail
    {
        /// <summary>
        /// Creates an empty OA.Invoice so invoice is non-null on a new object until the setter
        /// replaces it.
        /// </summary>
        public joborder_shortlist_detail_Invoice_new()
        {
            invoice = new OA.Invoice();
        }
        public int id
        {
            get;
            set;
        }
        public int joborder
        {
            get;
            set;
        }
        public int jobsubmission { get; set; }
        public int candidate { get; set; }
        public string type { get; set; }
        public string dateAdded { get; set; }
        public OA.Invoice invoice { get; set; }
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }

        /// <summary>
        /// PlanMoney is a string, not a number, unlike the float amounts on
        /// joborder_shortlist_detail_Invoice.
        /// </summary>
        public string PlanMoney { get; set; }
        public string invoiceType { get; set; }


    }
    public class joborder_shortlist_detail_Reject : i_joborder_shortlist_detail
    {
        public int id { get; set; }

        public int joborder { get; set; }

        public int jobsubmission { get; set; }

        public int candidate { get; set; }

        public string type { get; set; }

        public string dateAdded { get; set; }

        /// <summary>
        /// rejectText and rejectValue are two separate strings; nothing here keeps them in step.
        /// </summary>
        public string rejectText { get; set; }
        public string rejectValue { get; set; }
        public string note { get; set; }
        public joborder_shortlist_detail_user user { get; set; }
    }
}
