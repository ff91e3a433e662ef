namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// A user as id and name, as OA records name their applicant, approver or creator.
    /// </summary>
    public class user
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
