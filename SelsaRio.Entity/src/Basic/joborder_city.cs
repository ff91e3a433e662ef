/*
 * Pairs a city's integer id with its name as two plain settable properties.
 */
using System.Web;

namespace SelsaRio.Entity.Basic
{
    public class joborder_city
    {
        public int id
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
    }
}
