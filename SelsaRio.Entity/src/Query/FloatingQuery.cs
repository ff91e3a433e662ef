/*
 * Paging input for one candidate_id; every member starts at 0.
 */
namespace SelsaRio.Entity.Query
{
    public class FloatingQuery
    {
        public int paginate_by { get; set; }
        public int candidate_id { get; set; }
        public int page { get; set; }
    }
}
