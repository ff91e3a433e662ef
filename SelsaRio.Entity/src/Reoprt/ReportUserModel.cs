/*
 * One report row: an integer id, a name and an integer value.
 */
namespace SelsaRio.Entity.Reoprt
{
    public class ReportUserModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public int value { get; set; }
    }
}
