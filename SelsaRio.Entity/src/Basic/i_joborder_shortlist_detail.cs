namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// Marks the entries of a shortlist progress list (shortlist, CV sent, interview, offer, invoice ...),
    /// so one list holds every kind of step.
    /// </summary>
    public interface i_joborder_shortlist_detail
    {
    }
}
