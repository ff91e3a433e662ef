/*
 * Pairs a user id with a name; id starts at 0 and name as null.
 */
using SelsaRio.Entity.OA;

namespace SelsaRio.Entity.PageModels
{
    public class PageUser
    {
        public int id { get; set; }
        public string name { get; set; }
        public PageUser() { }
    }
}
