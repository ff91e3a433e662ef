// Stand-in mail server on 127.0.0.1 for the mail job: SMTP (EHLO/HELO, MAIL, RCPT, DATA, RSET, NOOP, QUIT; no TLS, no AUTH)
// keeps each message it receives in its recipients' mailboxes, and POP3 (USER/PASS with any password, STAT, LIST, UIDL,
// RETR, DELE, NOOP, RSET, QUIT) serves the mailbox of the signed-in user (the address, or its part before "@").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServer
{
    public class MailServer : IDisposable
    {
        private readonly TcpListener _smtp, _pop3;

        // Mailboxes by lower-case address; each message is its raw text (CRLF lines, dot-unstuffed).
        public Dictionary<string, List<string>> Mailboxes { get; } = new Dictionary<string, List<string>>();

        public MailServer(int smtpPort, int pop3Port)
        {
            _smtp = Start(smtpPort, Smtp);
            _pop3 = Start(pop3Port, Pop3);
        }

        private static TcpListener Start(int port, Action<StreamReader, StreamWriter> session)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                    new Thread(() =>
                    {
                        using (client)
                        using (NetworkStream stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, new UTF8Encoding(false));
                            var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                            try { session(reader, writer); } catch (IOException) { }
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private void Smtp(StreamReader reader, StreamWriter writer)
        {
            writer.WriteLine("220 localhost SMTP ready");
            var recipients = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 localhost");
                else if (verb == "MAIL") { recipients.Clear(); writer.WriteLine("250 OK"); }
                else if (verb == "RCPT") { recipients.Add(Address(line)); writer.WriteLine("250 OK"); }
                else if (verb == "DATA" && recipients.Count > 0)
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var message = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    lock (Mailboxes)
                        foreach (string to in recipients)
                        {
                            if (!Mailboxes.TryGetValue(to, out var box)) Mailboxes[to] = box = new List<string>();
                            box.Add(message.ToString());
                        }
                    writer.WriteLine("250 OK");
                }
                else if (verb == "RSET") { recipients.Clear(); writer.WriteLine("250 OK"); }
                else if (verb == "NOOP") writer.WriteLine("250 OK");
                else if (verb == "QUIT") { writer.WriteLine("221 Bye"); return; }
                else writer.WriteLine("502 Command not implemented");
            }
        }

        private static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return (start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1)).Trim().ToLowerInvariant();
        }

        private void Pop3(StreamReader reader, StreamWriter writer)
        {
            writer.WriteLine("+OK POP3 ready");
            string user = null;
            List<string> box = null;
            var deleted = new HashSet<int>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split(' ');
                string verb = parts[0].ToUpperInvariant();
                int n = parts.Length > 1 && int.TryParse(parts[1], out n) ? n : 0;
                bool valid = box != null && n >= 1 && n <= box.Count && !deleted.Contains(n);
                if (verb == "CAPA") { writer.WriteLine("+OK"); writer.WriteLine("USER"); writer.WriteLine("UIDL"); writer.WriteLine("."); }
                else if (verb == "USER" && parts.Length > 1) { user = parts[1].ToLowerInvariant(); writer.WriteLine("+OK"); }
                else if (verb == "PASS" && user != null)
                {
                    lock (Mailboxes)
                        box = Mailboxes.Where(b => b.Key == user || b.Key.Split('@')[0] == user).SelectMany(b => b.Value).ToList();
                    writer.WriteLine("+OK");
                }
                else if (box == null) writer.WriteLine("-ERR not signed in");
                else if (verb == "STAT")
                    writer.WriteLine("+OK " + Live(box, deleted).Count() + " " + Live(box, deleted).Sum(i => Size(box[i - 1])));
                else if ((verb == "LIST" || verb == "UIDL") && parts.Length == 1)
                {
                    writer.WriteLine("+OK");
                    // The UIDL ids are "m" and the message number, so they follow a message's
                    // position and shift once an earlier message is removed, whereas RFC 1939 asks
                    // for ids that stay the same across sessions.
                    foreach (int i in Live(box, deleted)) writer.WriteLine(i + " " + (verb == "LIST" ? Size(box[i - 1]).ToString() : "m" + i));
                    writer.WriteLine(".");
                }
                else if ((verb == "LIST" || verb == "UIDL") && valid) writer.WriteLine("+OK " + n + " " + (verb == "LIST" ? Size(box[n - 1]).ToString() : "m" + n));
                else if (verb == "RETR" && valid)
                {
                    writer.WriteLine("+OK " + Size(box[n - 1]) + " octets");
                    foreach (string l in box[n - 1].Split(new[] { "\r\n" }, StringSplitOptions.None).Reverse().Skip(1).Reverse())
                        writer.WriteLine(l.StartsWith(".") ? "." + l : l);
                    writer.WriteLine(".");
                }
                else if (verb == "DELE" && valid) { deleted.Add(n); writer.WriteLine("+OK"); }
                else if (verb == "RSET") { deleted.Clear(); writer.WriteLine("+OK"); }
                else if (verb == "NOOP") writer.WriteLine("+OK");
                else if (verb == "QUIT")
                {
                    lock (Mailboxes)
                        foreach (int i in deleted) foreach (List<string> b in Mailboxes.Values) b.Remove(box[i - 1]);
                    writer.WriteLine("+OK Bye");
                    return;
                }
                else writer.WriteLine("-ERR");
            }
        }

        private static IEnumerable<int> Live(List<string> box, HashSet<int> deleted) => Enumerable.Range(1, box.Count).Where(i => !deleted.Contains(i));

        private static int Size(string message) => Encoding.UTF8.GetByteCount(message);

        public void Dispose()
        {
            _smtp.Stop();
            _pop3.Stop();
        }

        // Run alone: mono MailServer.exe [smtpPort pop3Port] (2525 and 1110 unless given), until the process is ended.
        public static void Main(string[] args)
        {
            using (new MailServer(args.Length > 1 ? int.Parse(args[0]) : 2525, args.Length > 1 ? int.Parse(args[1]) : 1110))
            {
                Console.WriteLine("listening");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
