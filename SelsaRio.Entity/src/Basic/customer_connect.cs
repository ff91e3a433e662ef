/*
 * Carries a customer's integer id and name as a plain settable pair with no logic. A new instance
 * holds id 0 and a null name.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;
namespace SelsaRio.Entity.Basic
{
    public class customer_connect
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }
}
