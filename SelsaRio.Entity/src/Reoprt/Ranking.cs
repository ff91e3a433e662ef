namespace SelsaRio.Entity.Reoprt
{
    /// <summary>
    /// One consultant's place in the ranking: completion rate, last and this year's rank.
    /// </summary>
    public class Ranking
    {
        public int id { get; set; }
        public BaseUser user { get; set; }
        public string completeRate { get; set; }
        public string lastRank { get; set; }
        public string yearRank { get; set; }
    }
}
