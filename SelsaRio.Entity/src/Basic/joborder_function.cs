/*
 * Pairs an id with a name. Unlike joborder_industry, the id here is a string, and both members
 * start null.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;
namespace SelsaRio.Entity.Basic
{
    public class joborder_function
    {
        /// <summary>
        /// 职能ID
        /// </summary>
        public string id
        {
            get;
            set;
        }
        /// <summary>
        /// 职能名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }
}
