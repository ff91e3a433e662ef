/*
 * Holds one extension slot as a field-name string and a value string. Both start null and neither
 * is checked.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;
namespace SelsaRio.Entity.Basic
{
    public class joborder_ext
    {
        /// <summary>
        /// 扩展字段名，如：type
        /// </summary>
        public string field
        {
            get;
            set;
        }
        /// <summary>
        /// 扩展字段值
        /// </summary>
        public string value
        {
            get;
            set;
        }
    }
}
