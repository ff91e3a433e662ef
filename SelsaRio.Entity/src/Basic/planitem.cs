/*
 * One row of a plan report: plan and category ids and names, planned against result values, owning
 * user and department, dates kept as strings, interview, offering and okrcnt counts, and an
 * optional joborder_joborder.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class planitem
    {

        public int id { get; set; }
        public int pid { get; set; }
        public string pname { get; set; }
        public int cid { get; set; }
        public string cname { get; set; }
        /// <summary>
        /// Int32 is the same type as int, so planvalue and resultvalue hold whole numbers only.
        /// </summary>
        public Int32 planvalue { get; set; }
        public Int32 resultvalue { get; set; }
        public string note { get; set; }
        public string type { get; set; }
        public string typename { get; set; }
        public Int32 user { get; set; }
        public string username { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string lockflag { get; set; }
        public string deptcode { get; set; }
        public string deptname { get; set; }
        public string url { get; set; }
        /// <summary>
        /// percentage is a string; nothing here derives it from planvalue and resultvalue.
        /// </summary>
        public string percentage { get; set; }
        public string remark { get; set; }
        public string bd { get; set; }
        public string function { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public joborder_joborder joborder { get; set; }

        /// <summary>
        /// interview1 to interview4, offering and okrcnt are independent counts with no total kept
        /// here.
        /// </summary>
        public Int32 interview1 { get; set; }
        public Int32 interview2 { get; set; }
        public Int32 interview3 { get; set; }
        public Int32 interview4 { get; set; }
        public Int32 offering { get; set; }
        public Int32 okrcnt { get; set; }
        public string lastcvsent { get; set; }


    }
}
