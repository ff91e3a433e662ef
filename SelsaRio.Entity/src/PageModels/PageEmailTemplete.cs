/*
 * Groups system email templates and user entries for one page.
 */
using System.Collections.Generic;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Entity.PageModels
{
    public class PageEmailTemplete
    {
        /// <summary>
        /// Both lists start empty, so a new instance can be filled without null checks.
        /// </summary>
        public PageEmailTemplete()
        {
            system = new List<email_templete>();
            user = new List<PageUser>();
        }
        public List<email_templete> system { get; set; }
        public List<PageUser> user { get; set; }
    }
}
