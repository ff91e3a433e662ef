/*
 * Six integer fields, itemflag, level and level1 to level4, each 0 until set; nothing here ties
 * them together.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class projecttsitem
    {
        public Int32 itemflag { get; set; }
        public Int32 level { get; set; }
        public Int32 level1 { get; set; }
        public Int32 level2 { get; set; }
        public Int32 level3 { get; set; }
        public Int32 level4 { get; set; }
    }
}
