/*
 * Note list filter: external type and id, page, page size and user; with no constructor, all start
 * at null or 0.
 */
namespace SelsaRio.Entity.Query
{
    public class NoteQuery
    {
        
        public string external_type { get; set; }
        public int external_id { get; set; }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public int user { get; set; }
    }
}
