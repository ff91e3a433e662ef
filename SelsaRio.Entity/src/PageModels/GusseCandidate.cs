/*
 * Holds an uploaded candidate file's metadata together with the data guessed from it, plus a
 * separate extract class for parsed resume fields. Both constructors fill their list or nested
 * members, so a new object has no null lists and a non-null extract.
 */
using System;
using System.Collections.Generic;

namespace SelsaRio.Entity.PageModels
{
    public class GusseCandidate
    {
        public GusseCandidate() {
            extract = new Basic.file_guess();
        }
        /// <summary>
        /// A DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime dateAdded { get; set; }
        public string type { get; set; }
        public string html { get; set; }
        public string sync { get; set; }
        public BaseUser addedBy { get; set; }
        public string uuidname { get; set; }
        public string ext { get; set; }
        public string tag { get; set; }
        public long filesize { get; set; }
        public bool active { get; set; }
        public string originname { get; set; }
        public int _id { get; set; }
        public string external_id { get; set; }
        public int id { get; set; }
        /// <summary>
        /// The property's type is Basic.file_guess, not the extract class declared below, despite
        /// the shared name.
        /// </summary>
        public Basic.file_guess extract { get; set; }
    }
    public class extract
    {
        public extract() {
            tags = new List<string>();
            experiences = new List<Basic.basic_experiences>();
            education = new List<Option>();
        }
        public string city { get; set; }
        public List<string> tags { get; set; }
        public string mobile { get; set; }
        public string gender { get; set; }
        public List<Basic.basic_experiences> experiences { get; set; }
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public List<Option> education { get; set; }
        public string mobile1 { get; set; }
        public string email { get; set; }
        public string school { get; set; }
        public string dateOfBirth { get; set; }
    }
}
