/*
 * Data holder pairing an assignment's revenue, type, id and invoice with a user.
 */
namespace SelsaRio.Entity.Basic
{
    public class assignment
    {
        public assignment() {
            // Starts each instance with a fresh BaseUser, so user is non-null unless reassigned.
            user = new BaseUser();
        }
        public decimal revenue { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public int invoice { get; set; }

        public BaseUser user { get; set; }
    }
}
