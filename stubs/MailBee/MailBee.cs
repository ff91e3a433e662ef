// Stand-in for MailBee.NET (the members the project calls: Smtp, Pop3 and the received message), built over MailKit/MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Utils;

namespace MailBee
{
    public static class Global
    {
        // Kept only because the callers set it: this stand-in is not MailBee and has no licensing of its own.
        public static string LicenseKey { get; set; }
    }

    public enum AuthenticationMethods { Auto }
}

namespace MailBee.Mime
{
    public enum PlainToHtmlAutoConvert { Never, IfNoHtml }

    [Flags]
    public enum PlainToHtmlConvertOptions { None = 0, UriToLink = 1 }

    // From the X-Priority header (1 highest .. 5 lowest); None when the message has none.
    public enum MailPriority { None, Highest, High, Normal, Low, Lowest }

    public class MessageParserConfig
    {
        public bool HeadersAsHtml { get; set; }
        public PlainToHtmlAutoConvert PlainToHtmlMode { get; set; }
        public PlainToHtmlConvertOptions PlainToHtmlOptions { get; set; }
    }

    public class EmailAddressCollection
    {
        private readonly MessageParserConfig _parser;
        internal EmailAddressCollection(MessageParserConfig parser) { _parser = parser; }

        internal string Raw = "";

        // Comma-separated addresses, e.g. "Name <a@b.c>, d@e.f"; parsed only when the mail is sent.
        public string AsString
        {
            get { return _parser.HeadersAsHtml ? HttpUtility.HtmlEncode(Raw) : Raw; }
            set { Raw = value ?? ""; }
        }

        internal InternetAddressList ToList() =>
            Raw.Trim() == "" ? new InternetAddressList() : InternetAddressList.Parse(Raw);
    }

    public class EmailAddress : EmailAddressCollection
    {
        internal EmailAddress(MessageParserConfig parser) : base(parser) { }

        public string Email => ToList().Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
    }

    public class Attachment
    {
        internal byte[] Content;
        internal string ContentType;

        public string Filename { get; internal set; }

        public void Save(string filename, bool overwrite)
        {
            using (var fs = new FileStream(filename, overwrite ? FileMode.Create : FileMode.CreateNew))
                fs.Write(Content, 0, Content.Length);
        }
    }

    public class AttachmentCollection
    {
        private readonly List<Attachment> _items = new List<Attachment>();

        public int Count => _items.Count;

        public Attachment this[int index] => _items[index];

        public void Add(string filename) => Add(filename, Path.GetFileName(filename));

        public void Add(string filename, string targetFilename) =>
            _items.Add(new Attachment { Content = File.ReadAllBytes(filename), Filename = targetFilename, ContentType = MimeTypes.GetMimeType(targetFilename) });

        internal void Add(Attachment attachment) => _items.Add(attachment);
    }

    public class MailMessage
    {
        private string _html, _plain, _subject = "";

        public MailMessage()
        {
            Parser = new MessageParserConfig();
            From = new EmailAddress(Parser);
            To = new EmailAddressCollection(Parser);
            Cc = new EmailAddressCollection(Parser);
            Bcc = new EmailAddressCollection(Parser);
            Attachments = new AttachmentCollection();
            MessageID = "";
        }

        internal MailMessage(MimeMessage m) : this()
        {
            MessageID = m.MessageId ?? "";
            _subject = m.Subject ?? "";
            _html = m.HtmlBody;
            _plain = m.TextBody;
            From.Raw = m.From.ToString();
            To.Raw = m.To.ToString();
            Cc.Raw = m.Cc.ToString();
            Bcc.Raw = m.Bcc.ToString();
            // The time the message arrived: the date of the newest Received header, else its Date header.
            string received = m.Headers[HeaderId.Received];
            DateReceived = (received != null && received.Contains(";") && DateUtils.TryParse(received.Substring(received.LastIndexOf(';') + 1), out DateTimeOffset date)
                ? date : m.Date).LocalDateTime;
            int.TryParse((m.Headers["X-Priority"] ?? "").Trim().Split(' ')[0], out int priority);
            Priority = priority >= 1 && priority <= 5 ? (MailPriority)priority : MailPriority.None;
            foreach (MimePart part in m.Attachments.OfType<MimePart>())
            {
                var ms = new MemoryStream();
                part.Content.DecodeTo(ms);
                Attachments.Add(new Attachment { Content = ms.ToArray(), Filename = part.FileName ?? "", ContentType = part.ContentType.MimeType });
            }
        }

        public MessageParserConfig Parser { get; }
        public EmailAddress From { get; }
        public EmailAddressCollection To { get; }
        public EmailAddressCollection Cc { get; }
        public EmailAddressCollection Bcc { get; }
        public AttachmentCollection Attachments { get; }
        public string MessageID { get; private set; }
        public DateTime DateReceived { get; private set; }
        public MailPriority Priority { get; private set; }

        public string Subject
        {
            get { return Parser.HeadersAsHtml ? HttpUtility.HtmlEncode(_subject) : _subject; }
            set { _subject = value ?? ""; }
        }

        // A plain-text-only message gives an HTML body when the parser is asked to make one (IfNoHtml).
        public string BodyHtmlText
        {
            get
            {
                if (_html != null || _plain == null || Parser.PlainToHtmlMode != PlainToHtmlAutoConvert.IfNoHtml) return _html ?? "";
                string html = HttpUtility.HtmlEncode(_plain);
                if ((Parser.PlainToHtmlOptions & PlainToHtmlConvertOptions.UriToLink) != 0)
                    html = Regex.Replace(html, @"\b(?:https?|ftp)://[^\s<>""]+|\bwww\.[^\s<>""]+", u => "<a href=\"" + (u.Value.StartsWith("www.") ? "http://" : "") + u.Value + "\">" + u.Value + "</a>");
                return html.Replace("\r\n", "\n").Replace("\n", "<br>\r\n");
            }
            set { _html = value; }
        }

        internal MimeMessage ToMime()
        {
            var m = new MimeMessage();
            m.From.AddRange(From.ToList());
            m.To.AddRange(To.ToList());
            m.Cc.AddRange(Cc.ToList());
            m.Bcc.AddRange(Bcc.ToList());
            m.Subject = _subject;
            var body = new BodyBuilder { HtmlBody = _html ?? "" };
            for (int i = 0; i < Attachments.Count; i++)
                body.Attachments.Add(Attachments[i].Filename, Attachments[i].Content, ContentType.Parse(Attachments[i].ContentType));
            m.Body = body.ToMessageBody();
            return m;
        }
    }
}

namespace MailBee.Pop3Mail
{
    using MailBee.Mime;

    public class Pop3
    {
        private readonly Pop3Client _client = new Pop3Client();

        public bool Connect(string serverName) => Connect(serverName, 110);

        // SSL from the start on port 995, else STARTTLS when the server offers it.
        public bool Connect(string serverName, int port)
        {
            // Failures come out as MailKit or socket exceptions rather than as MailBee's own
            // MailBeeException classes, and true is returned whenever the call returns at all; the
            // same holds for Login and Disconnect.
            _client.Connect(serverName, port, SecureSocketOptions.Auto);
            return true;
        }

        public bool Login(string accountName, string password, AuthenticationMethods authMethods)
        {
            _client.Authenticate(accountName, password);
            return true;
        }

        public int InboxMessageCount => _client.Count;

        public bool IsConnected => _client.IsConnected;

        public bool Disconnect()
        {
            _client.Disconnect(true);
            return true;
        }

        // index counts from 1, as on the POP3 server.
        public MailMessage DownloadEntireMessage(int index) => new MailMessage(_client.GetMessage(index - 1));
    }
}

namespace MailBee.SmtpMail
{
    using MailBee.Mime;

    [Flags]
    public enum ExtendedSmtpOptions { None = 0, NoChunking = 1 }

    public class SmtpServer
    {
        internal string Name, AccountName, Password;
        public int Port { get; set; } = 25;
        public ExtendedSmtpOptions SmtpOptions { get; set; }
    }

    public class SmtpServerCollection
    {
        private readonly List<SmtpServer> _items = new List<SmtpServer>();

        public SmtpServer this[int index] => _items[index];

        public int Add(string serverName, string accountName, string password)
        {
            _items.Add(new SmtpServer { Name = serverName, AccountName = accountName, Password = password });
            return _items.Count - 1;
        }

        internal IEnumerable<SmtpServer> All => _items;
    }

    public class Smtp
    {
        public Smtp() { Message = new MailMessage(); SmtpServers = new SmtpServerCollection(); }

        public MailMessage Message { get; }
        public SmtpServerCollection SmtpServers { get; }
        public EmailAddress From => Message.From;
        public EmailAddressCollection To => Message.To;
        public EmailAddressCollection Cc => Message.Cc;
        public EmailAddressCollection Bcc => Message.Bcc;
        public string Subject { get { return Message.Subject; } set { Message.Subject = value; } }
        public string BodyHtmlText { get { return Message.BodyHtmlText; } set { Message.BodyHtmlText = value; } }

        // Sends through the first server that accepts the mail; the last server's error is thrown if none does.
        public bool Send()
        {
            MimeMessage mime = Message.ToMime();
            Exception error = new InvalidOperationException("No SMTP server was added.");
            foreach (SmtpServer server in SmtpServers.All)
            {
                try
                {
                    using (var client = new SmtpClient())
                    {
                        client.Connect(server.Name, server.Port, SecureSocketOptions.Auto);
                        if ((server.SmtpOptions & ExtendedSmtpOptions.NoChunking) != 0)
                            client.Capabilities &= ~SmtpCapabilities.Chunking;
                        if (!string.IsNullOrEmpty(server.AccountName) && client.Capabilities.HasFlag(SmtpCapabilities.Authentication))
                            client.Authenticate(server.AccountName, server.Password ?? "");
                        client.Send(mime);
                        client.Disconnect(true);
                        return true;
                    }
                }
                catch (Exception e) { error = e; }
            }
            throw error;
        }
    }
}
