/*
 * Wraps System.Net.Mail so that callers build a message from EmailAddress objects. An address
 * whose Email is null or empty turns into no MailAddress and is silently left out of From, To, CC,
 * BCC and ReplyTo. Each list setter clears the list before adding, so assigning it replaces the
 * earlier recipients. The built message is exposed through Message for the code that sends it.
 */
using System.Collections;
using System.Text;

namespace LongshineMail.NEWSMTP
{
    /// <summary>An address and display name; an empty address stands for "none yet".</summary>
    public class EmailAddress
    {
        public EmailAddress(string email, string name)
        {
            Email = email;
            Name = name;
        }

        public string Email { get; private set; }
        public string Name { get; private set; }

        internal System.Net.Mail.MailAddress ToMailAddress()
        {
            // Returns null for an empty address and encodes the display name as UTF-8.
            return string.IsNullOrEmpty(Email) ? null : new System.Net.Mail.MailAddress(Email, Name ?? "", Encoding.UTF8);
        }
    }

    /// <summary>A file attached to a message; Name is the file name the receiver sees.</summary>
    public class Attachment
    {
        public Attachment(string path)
        {
            Content = new System.Net.Mail.Attachment(path);
        }

        public System.Net.Mail.Attachment Content { get; private set; }

        public string Name
        {
            get { return Content.Name; }
            set { Content.Name = value; }
        }
    }

    /// <summary>A message to send, kept as a System.Net.Mail message (Message).</summary>
    public class MailMessage
    {
        public MailMessage(EmailAddress from, EmailAddress to)
        {
            Message = new System.Net.Mail.MailMessage();
            // From stays null when the sender's address is empty.
            Message.From = from.ToMailAddress();
            Add(Message.To, to);
        }

        public System.Net.Mail.MailMessage Message { get; private set; }

        private static void Add(System.Net.Mail.MailAddressCollection list, EmailAddress address)
        {
            System.Net.Mail.MailAddress mailAddress = address == null ? null : address.ToMailAddress();
            if (mailAddress != null)
            {
                list.Add(mailAddress);
            }
        }

        /// <summary>
        /// Every item must be an EmailAddress, or the foreach cast throws InvalidCastException.
        /// </summary>
        private static void Set(System.Net.Mail.MailAddressCollection list, ArrayList addresses)
        {
            list.Clear();
            foreach (EmailAddress address in addresses)
            {
                Add(list, address);
            }
        }

        /// <summary>EmailAddress items.</summary>
        public ArrayList To { set { Set(Message.To, value); } }
        public ArrayList CC { set { Set(Message.CC, value); } }
        public ArrayList BCC { set { Set(Message.Bcc, value); } }

        public EmailAddress ReplyTo
        {
            set
            {
                // Assigning null, or an empty address, leaves no reply-to at all.
                Message.ReplyToList.Clear();
                Add(Message.ReplyToList, value);
            }
        }

        public string Subject
        {
            get { return Message.Subject; }
            set { Message.Subject = value; }
        }

        public string HtmlBody
        {
            set
            {
                Message.Body = value;
                Message.IsBodyHtml = true;
            }
        }

        /// <summary>Encoding of subject and body, e.g. "gb2312".</summary>
        public string Charset
        {
            set
            {
                // Encoding.GetEncoding throws for a name it does not know, and in that case
                // neither encoding is changed.
                Encoding encoding = Encoding.GetEncoding(value);
                Message.SubjectEncoding = encoding;
                Message.BodyEncoding = encoding;
            }
        }

        public void AddAttachment(Attachment attachment)
        {
            // The wrapped System.Net.Mail.Attachment itself is added, so a later change to its
            // Name still shows in the message.
            Message.Attachments.Add(attachment.Content);
        }
    }
}
