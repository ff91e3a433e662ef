/*
 * Holds an honor's title, organization and i18nIssueDate text as plain strings.
 */
namespace BelteRix.linkedin
{
    public class Honors
    {
        public string i18nIssueDate { get; set; }
        public string title { get; set; }
        public string organization { get; set; }
    }
}
