/*
 * One offer assignment entry: user id and name, a type string and a float percent.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class offer_assign
    {
        public string type { get; set; }
        public Int32 userid { get; set; }
        public float percent { get; set; }
        public string username { get; set; }
    }
}
