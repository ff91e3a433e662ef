/*
 * Holds one contact's email, mobile, name and a resume id, each as a plain field behind a get/set
 * property with no checks and no JSON attributes.
 */
using Newtonsoft.Json;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Declared with no access modifier, so the class is internal and only visible inside its own
    /// assembly.
    /// </summary>
    class Contact
    {
        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string mobile;

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// A long, so an unset id reads as 0 rather than null.
        /// </summary>
        private long personResumeId;

        public long PersonResumeId
        {
            get { return personResumeId; }
            set { personResumeId = value; }
        }
    }
}
