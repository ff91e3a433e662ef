// SelsaRio.Core.AsposeConvert: turns stored attachments (Word, Excel, PDF, mail) into HTML or text for preview and résumé
// parsing, through the Aspose stand-ins in stubs/, MimeKit, and Debian's pdftotext (poppler-utils) and msgconvert
// (libemail-outlook-message-perl).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Aspose.Words;
using MimeKit;

namespace SelsaRio.Core
{
    public static class AsposeConvert
    {
        /// <summary>
        /// A Word file (.doc, .docx, .wps, .rtf) as the bytes of an HTML page (UTF-8).
        /// </summary>
        public static byte[] ConvertWordToHtml(byte[] data)
        {
            Document doc = new Document(new MemoryStream(data));
            MemoryStream html = new MemoryStream();
            doc.Save(html, SaveFormat.Html);
            return html.ToArray();
        }

        /// <summary>
        /// Writes an .xls/.xlsx file as an HTML page (one table per sheet) to htmlPath.
        /// </summary>
        public static void ExcelSaveasHtmlFile(byte[] data, string htmlPath)
        {
            new Aspose.Cells.Workbook(new MemoryStream(data)).Save(htmlPath);
        }

        public static void ConvertExcelToHtmlByWgx(byte[] data, string htmlPath)
        {
            ExcelSaveasHtmlFile(data, htmlPath);
        }

        /// <summary>
        /// The text of a PDF file. flag is the system parameter InportPDFFlag: "1" keeps the page layout (columns side by
        /// side), anything else gives the text in reading order.
        /// </summary>
        public static string GetPdfText(byte[] data, string flag)
        {
            return Run("pdftotext", (flag == "1" ? "-layout " : "") + "-enc UTF-8 \"{0}\" \"{1}\"", data, ".pdf", ".txt",
                file => File.ReadAllText(file, Encoding.UTF8));
        }

        /// <summary>The body of a mail (.eml): its HTML part, else its plain text.</summary>
        public static string GetEmlText(byte[] data)
        {
            return GetBody(new MemoryStream(data));
        }

        /// <summary>The page of a web archive (.mht, a MIME multipart/related message).</summary>
        public static string GetMhtText(byte[] data)
        {
            return GetBody(new MemoryStream(data));
        }

        /// <summary>The body of an Outlook mail (.msg), read after msgconvert has turned it into an .eml.</summary>
        public static string GetMsgText(byte[] data)
        {
            return Run("msgconvert", "--outfile \"{1}\" \"{0}\"", data, ".msg", ".eml", file =>
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    return GetBody(stream);
                }
            });
        }

        private static string GetBody(Stream stream)
        {
            MimeMessage message = MimeMessage.Load(stream);
            return message.HtmlBody ?? message.TextBody ?? "";
        }

        // Writes data to a temporary input file, runs the tool (arguments: {0} input, {1} output file) and reads the output.
        private static string Run(string tool, string arguments, byte[] data, string inExt, string outExt, Func<string, string> read)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string input = Path.Combine(dir, "in" + inExt), output = Path.Combine(dir, "out" + outExt);
                File.WriteAllBytes(input, data);
                ProcessStartInfo psi = new ProcessStartInfo(tool, string.Format(arguments, input, output))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                string error;
                using (Process p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEnd();
                    error = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }
                if (!File.Exists(output))
                {
                    throw new InvalidDataException(tool + " could not read the file: " + error);
                }
                return read(output);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
