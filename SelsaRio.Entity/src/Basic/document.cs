/*
 * Defines a document record with its folder, adding-user and action types. document_document's
 * constructor sets ext to an empty string and creates an action object, and its three list members
 * start as empty lists. Those members are therefore non-null on a new instance, whereas addedBy,
 * liststatus and the other strings stay null until assigned. A new FileAction has both download
 * and delete false.
 */
using System.Collections.Generic;
using SelsaRio.Entity.OA;

namespace SelsaRio.Entity.Basic
{
    public class document_folder
    {
        public int id { set; get; }
        public string name { set; get; }
    }
    public class document_user
    {
        public string englishName { set; get; }
        public string chineseName { set; get; }
        public int id { set; get; }
    }
    public class document_document
    {
        /// <summary>
        /// folders, CreUser and sharelist are public fields, not properties, so reflection that
        /// lists only properties, such as Type.GetProperties, does not return them.
        /// </summary>
        public List<string> folders = new List<string>();
        public List<user> CreUser = new List<user>();
        public document_document()
        {
            this.ext = string.Empty;
            action = new FileAction();
        }
        public  string content { set; get; }
        public  string  dateAdded { set; get; }
        public  document_user addedBy { set; get; }
        public  string external_type { set; get; }
        public  string uuidname { set; get; }
        public  string ext { set; get; }
        public  long filesize { set; get; }
        public  string originname { set; get; }
        /// <summary>
        /// id and external_id are ints while folderid is a string, so the two kinds of id cannot be
        /// compared without conversion.
        /// </summary>
        public  int external_id { set; get; }
        public  int id { set; get; }
        public int note_count { get; set; }
        public int cvcnt { get; set; }
        public FileAction action { set; get; }
        public int nocopyright { get; set; }
        public basic_status liststatus { set; get; }
        public string foldername { set; get; }
        public string folderid { set; get; }
        public string industrybm { set; get; }
        public string industrymc { set; get; }
        public string functionbm { set; get; }
        public string functionmc { set; get; }
        public string filepath { set; get; }
        public int mapping { set; get; }
        public int mapstyle { set; get; }
        public string ishare { get; set; }
        public List<user> sharelist = new List<user>(); //共享人列表
    }
    public class FileAction
    {
        public bool download { get; set; }
        public bool delete { get; set; }
    }
}
