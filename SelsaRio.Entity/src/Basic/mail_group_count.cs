/*
 * Five integer counts, one each for sending, draft, inbox, outbox and trash, all 0 until set.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class mail_group_count
    {
        public Int32 sending { get; set; }
        public Int32 draft { get; set; }
        public Int32 inbox { get; set; }
        public Int32 outbox { get; set; }
        public Int32 trash { get; set; }
    }
}
