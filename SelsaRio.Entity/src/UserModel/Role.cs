namespace SelsaRio.Entity.UserModel
{
    /// <summary>
    /// A role (ysysActor) as listed for a user: name, id and whether the user has it.
    /// </summary>
    public class Role
    {
        public int id { get; set; }
        public string text { get; set; }
        public bool enable { get; set; }
    }
}
