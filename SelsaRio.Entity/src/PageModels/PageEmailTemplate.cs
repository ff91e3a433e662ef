/*
 * Carries an email template's title and content, both null until set.
 */
namespace SelsaRio.Entity.PageModels
{
    public class PageEmailTemplate
    {
        public string title { get; set; }
        public string content { get; set; }
        public PageEmailTemplate() { }
    }
}
