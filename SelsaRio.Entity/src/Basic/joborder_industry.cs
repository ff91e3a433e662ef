/*
 * Pairs an integer industry id with a name. The id reads 0 and the name null until they are set.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;

namespace SelsaRio.Entity.Basic
{
    public class joborder_industry
    {
        /// <summary>
        /// 行业一ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 行业名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }
}
