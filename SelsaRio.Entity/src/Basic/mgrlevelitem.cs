/*
 * Row types for cvsentinterviewpercentage figures and for per-department kpimoneyitem amounts by
 * month, season and year.
 */
namespace SelsaRio.Entity.Basic
{
    public class cvsentinterviewpercentage
    {

        public int id { get; set; }
        public string name { get; set; }
        public int scnt { get; set; }
        public int icnt { get; set; }
        /// <summary>
        /// percentage is stored as text; nothing here computes it from scnt and icnt.
        /// </summary>
        public string percentage { get; set; }


    }



    public class kpimoneyitem
    {
        public int id { get; set; }
        public string deptcode { get; set; }
        public string deptname { get; set; }
        public int Month1 { get; set; }
        public int Month2 { get; set; }
        public int Month3 { get; set; }
        public int Month4 { get; set; }
        public int Month5 { get; set; }
        public int Month6 { get; set; }
        public int Month7 { get; set; }
        public int Month8 { get; set; }
        public int Month9 { get; set; }
        public int Month10 { get; set; }
        public int Month11 { get; set; }
        public int Month12 { get; set; }
        public int Season1 { get; set; }
        public int Season2 { get; set; }
        public int Season3 { get; set; }
        public int Season4 { get; set; }
        /// <summary>
        /// Season1 to Season4 and YearTotal are set independently; nothing here sums the Month
        /// values into them.
        /// </summary>
        public int YearTotal { get; set; }
        /// <summary>
        /// User is a public field rather than a property, and it is null until assigned.
        /// </summary>
        public joborder_users User;


    }
}
