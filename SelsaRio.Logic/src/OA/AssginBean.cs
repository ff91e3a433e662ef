namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// A call assignment of the AI call job: list row, consultant name, job group, phone and reference.
    /// </summary>
    public class AssginBean
    {
        public int rid { get; set; }
        public string A0101 { get; set; }
        public string jobgroupId { get; set; }
        public string A0118 { get; set; }
        public string referenceId { get; set; }
    }
}
