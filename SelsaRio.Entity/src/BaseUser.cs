/*
 * Models a user with nested title and team objects, each an integer id and a name, declared in
 * this file.
 */
using SelsaRio.Entity.Basic;
using System;

namespace SelsaRio.Entity
{
    public class BaseUser
    {
        /// <summary>
        /// Pre-creating title and team lets callers set title.name or team.id without a null check;
        /// both ids start at 0.
        /// </summary>
        public BaseUser()
        {
            this.title = new title();
            this.team = new team();
        }
      
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
        public title title { get; set; }
        public team team { get; set; }
        public DateTime dateOfBirth { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
    }

    public class team
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class title
    {
        public int id { get; set; }
        public string name { get; set; }
    }

}
