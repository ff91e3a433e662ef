/*
 * Shared base holding the current user plus two fixed values: the type strings and a null object.
 */
using SelsaRio.Entity;
using System.Collections.Generic;

namespace SelsaRio.Logic
{
    public partial class BaseLogic
    {
        public User user { get; set; }

        public List<string> type
        {
            get
            {
                // A new list is built on each read, so one caller's edits never reach another.
                return new List<string>() { "candidate", "company" };
            }
        }
        public object NULL
        {
            get
            {
                return null;
            }
        }

        public BaseLogic()
        {

        }


    }
}
