// Stand-in for Aspose.Words (the members the project calls), built over DocumentFormat.OpenXml on .docx;
// other Word files (.doc, .wps, .rtf) are converted to .docx, and .docx to .doc or HTML, by LibreOffice (soffice --headless) when it is installed.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// Only three formats exist here; Aspose.Words has many more.
    /// </summary>
    public enum SaveFormat { Doc, Docx, Html }

    public class Document
    {
        private readonly WordprocessingDocument _package;

        public Document(Stream stream)
        {
            var input = new MemoryStream();
            stream.CopyTo(input);
            byte[] bytes = input.ToArray();
            // A .docx is a zip ("PK"); LibreOffice reads the others (Word 97-2003, WPS, RTF) by their content.
            if (bytes.Length < 2 || bytes[0] != (byte)'P' || bytes[1] != (byte)'K')
                bytes = Convert(bytes, "doc", "docx");
            var ms = new MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            _package = WordprocessingDocument.Open(ms, true);
            Range = new Range(this);
            MailMerge = new MailMerge(this);
        }

        public Range Range { get; }

        public MailMerge MailMerge { get; }

        // The body, headers and footers: the parts Range covers.
        internal IEnumerable<OpenXmlElement> Roots
        {
            get
            {
                // Footnotes and endnotes are not among these roots, so Replace and Bookmarks miss
                // them, while Aspose.Words' document range covers them.
                MainDocumentPart main = _package.MainDocumentPart;
                yield return main.Document.Body;
                foreach (HeaderPart h in main.HeaderParts) yield return h.Header;
                foreach (FooterPart f in main.FooterParts) yield return f.Footer;
            }
        }

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            var ms = new MemoryStream();
            using (_package.Clone(ms)) { }
            byte[] bytes = ms.ToArray();
            if (saveFormat != SaveFormat.Docx) bytes = Convert(bytes, "docx", saveFormat == SaveFormat.Doc ? "doc" : "html");
            stream.Write(bytes, 0, bytes.Length);
        }

        private static byte[] Convert(byte[] data, string from, string to)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string src = Path.Combine(dir, "in." + from);
                File.WriteAllBytes(src, data);
                var psi = new ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to " + to + " --outdir " + dir + "/out " + src)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                Process p;
                try { p = Process.Start(psi); }
                catch (Exception e) { throw new NotSupportedException("Word ." + from + " to ." + to + " needs LibreOffice (soffice).", e); }
                p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                string result = Path.Combine(dir, "out", "in." + to);
                if (!File.Exists(result)) throw new InvalidDataException("LibreOffice could not convert the ." + from + " file.");
                return File.ReadAllBytes(result);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }

    public class Range
    {
        private readonly Document _doc;
        internal Range(Document doc) { _doc = doc; Bookmarks = new BookmarkCollection(doc); }

        public BookmarkCollection Bookmarks { get; }

        public int Replace(string oldValue, string newValue, bool isMatchCase, bool isMatchWholeWord)
        {
            int count = 0;
            foreach (OpenXmlElement root in _doc.Roots)
                count += Runs.Replace(root, oldValue, newValue, isMatchCase, isMatchWholeWord);
            return count;
        }
    }

    public class BookmarkCollection
    {
        private readonly Document _doc;
        internal BookmarkCollection(Document doc) { _doc = doc; }

        public Bookmark this[string name]
        {
            get
            {
                foreach (OpenXmlElement root in _doc.Roots)
                {
                    W.BookmarkStart start = root.Descendants<W.BookmarkStart>()
                        .FirstOrDefault(b => string.Equals(b.Name?.Value, name, StringComparison.OrdinalIgnoreCase));
                    if (start != null) return new Bookmark(root, start);
                }
                return null;
            }
        }
    }

    public class Bookmark
    {
        private readonly OpenXmlElement _root;
        private readonly W.BookmarkStart _start;
        internal Bookmark(OpenXmlElement root, W.BookmarkStart start) { _root = root; _start = start; }

        // Replaces everything between the bookmark's start and end with the text, in the formatting of its first run.
        public string Text
        {
            // This stub has only a setter; Aspose.Words can also read a bookmark's text.
            set
            {
                List<OpenXmlElement> order = _root.Descendants().ToList();
                int from = order.IndexOf(_start);
                W.BookmarkEnd end = _root.Descendants<W.BookmarkEnd>().FirstOrDefault(e => e.Id?.Value == _start.Id?.Value);
                int to = end == null ? from : order.IndexOf(end);
                List<W.Run> inside = order.Skip(from + 1).Take(Math.Max(0, to - from - 1)).OfType<W.Run>().ToList();
                W.RunProperties props = inside.Select(r => r.RunProperties).FirstOrDefault(p => p != null);
                W.Run run = Runs.NewRun(value ?? "", props);
                foreach (W.Run r in inside) r.Remove();
                foreach (W.Paragraph p in order.Skip(from + 1).Take(Math.Max(0, to - from - 1)).OfType<W.Paragraph>())
                    if (p.Parent != null && !p.Descendants<W.Run>().Any() && !p.Contains(end)) p.Remove();
                if (_start.Parent is W.Paragraph) _start.InsertAfterSelf(run);
                else
                {
                    W.Paragraph next = order.Skip(from + 1).OfType<W.Paragraph>().FirstOrDefault(p => p.Parent != null);
                    if (next != null) next.InsertAt(run, next.ParagraphProperties == null ? 0 : 1);
                }
            }
        }
    }

    public class MailMerge
    {
        private readonly Document _doc;
        internal MailMerge(Document doc) { _doc = doc; }

        // Repeats the region «TableStart:<TableName>» … «TableEnd:<TableName>» once per row, filling «column» fields.
        public void ExecuteWithRegions(DataTable dataTable)
        {
            string name = dataTable.TableName;
            foreach (OpenXmlElement root in _doc.Roots.ToList())
            {
                // Every MERGEFIELD in the part becomes plain text here, so fields outside the
                // region, or fields that name no column, are saved as literal «name» text rather
                // than left as fields the way Aspose.Words leaves them.
                Runs.FieldsToMarkers(root);
                while (true)
                {
                    W.Paragraph first = root.Descendants<W.Paragraph>().FirstOrDefault(p => Runs.Contains(p, "«TableStart:" + name + "»"));
                    W.Paragraph last = root.Descendants<W.Paragraph>().FirstOrDefault(p => Runs.Contains(p, "«TableEnd:" + name + "»"));
                    if (first == null || last == null) break;
                    List<OpenXmlElement> blocks = Runs.Blocks(first, last);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        foreach (OpenXmlElement block in blocks)
                        {
                            OpenXmlElement copy = block.CloneNode(true);
                            Runs.Replace(copy, "«TableStart:" + name + "»", "", false, false);
                            Runs.Replace(copy, "«TableEnd:" + name + "»", "", false, false);
                            foreach (DataColumn col in dataTable.Columns)
                                Runs.Replace(copy, "«" + col.ColumnName + "»", System.Convert.ToString(row[col]), false, false);
                            blocks[0].InsertBeforeSelf(copy);
                        }
                    }
                    foreach (OpenXmlElement block in blocks) block.Remove();
                }
            }
        }
    }

    // Text work on Word paragraphs whose text may be split over several runs.
    internal static class Runs
    {
        private static List<W.Text> Texts(W.Paragraph p) =>
            p.Descendants<W.Text>().Where(t => t.Ancestors<W.Paragraph>().First() == p).ToList();

        internal static bool Contains(W.Paragraph p, string value) =>
            string.Concat(Texts(p).Select(t => t.Text)).IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;

        internal static int Replace(OpenXmlElement root, string oldValue, string newValue, bool matchCase, bool wholeWord)
        {
            if (string.IsNullOrEmpty(oldValue)) return 0;
            string[] lines = (newValue ?? "").Replace("\r\n", "\n").Split('\n', '\r');
            int count = 0;
            var paragraphs = root.Descendants<W.Paragraph>().ToList();
            if (root is W.Paragraph self) paragraphs.Insert(0, self);
            foreach (W.Paragraph p in paragraphs)
            {
                int from = 0;
                while (true)
                {
                    List<W.Text> texts = Texts(p);
                    string all = string.Concat(texts.Select(t => t.Text));
                    int at = Find(all, oldValue, from, matchCase, wholeWord);
                    if (at < 0) break;
                    int end = at + oldValue.Length, pos = 0;
                    W.Text head = null;
                    foreach (W.Text t in texts)
                    {
                        string s = t.Text;
                        int a = Math.Max(at - pos, 0), b = Math.Min(end - pos, s.Length);
                        pos += s.Length;
                        if (a >= b) continue;
                        if (head == null)
                        {
                            head = t;
                            string tail = s.Substring(b);
                            Set(t, s.Substring(0, a) + lines[0]);
                            OpenXmlElement last = t;
                            for (int i = 1; i < lines.Length; i++)
                            {
                                last = last.InsertAfterSelf(new W.Break());
                                last = last.InsertAfterSelf(Set(new W.Text(), lines[i]));
                            }
                            Set((W.Text)last, ((W.Text)last).Text + tail);
                        }
                        else Set(t, s.Substring(0, a) + s.Substring(b));
                    }
                    from = at + lines.Sum(l => l.Length);
                    count++;
                }
            }
            return count;
        }

        private static int Find(string all, string value, int from, bool matchCase, bool wholeWord)
        {
            var cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int at = all.IndexOf(value, from, cmp); at >= 0; at = all.IndexOf(value, at + 1, cmp))
            {
                int end = at + value.Length;
                if (!wholeWord || (at == 0 || !char.IsLetterOrDigit(all[at - 1])) && (end == all.Length || !char.IsLetterOrDigit(all[end])))
                    return at;
            }
            return -1;
        }

        private static W.Text Set(W.Text t, string s)
        {
            t.Text = s;
            t.Space = SpaceProcessingModeValues.Preserve;
            return t;
        }

        internal static W.Run NewRun(string text, W.RunProperties props)
        {
            var run = new W.Run();
            if (props != null) run.Append(props.CloneNode(true));
            string[] lines = text.Replace("\r\n", "\n").Split('\n', '\r');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new W.Break());
                run.Append(Set(new W.Text(), lines[i]));
            }
            return run;
        }

        // MERGEFIELD fields (simple or complex) become the text «name», so that merging is a text replacement.
        internal static void FieldsToMarkers(OpenXmlElement root)
        {
            foreach (W.SimpleField f in root.Descendants<W.SimpleField>().ToList())
            {
                string name = FieldName(f.Instruction?.Value);
                if (name != null) f.InsertBeforeSelf(NewRun("«" + name + "»", f.Descendants<W.RunProperties>().FirstOrDefault())).Parent.RemoveChild(f);
            }
            foreach (W.Paragraph p in root.Descendants<W.Paragraph>().ToList())
            {
                List<W.Run> runs = p.Elements<W.Run>().ToList();
                for (int i = 0; i < runs.Count; i++)
                {
                    W.FieldChar begin = runs[i].GetFirstChild<W.FieldChar>();
                    if (begin?.FieldCharType?.Value != W.FieldCharValues.Begin) continue;
                    int j = i;
                    while (j < runs.Count && runs[j].Elements<W.FieldChar>().All(c => c.FieldCharType?.Value != W.FieldCharValues.End)) j++;
                    if (j == runs.Count) break;
                    string name = FieldName(string.Concat(runs.Skip(i).Take(j - i + 1).SelectMany(r => r.Elements<W.FieldCode>()).Select(c => c.Text)));
                    if (name == null) continue;
                    runs[i].InsertBeforeSelf(NewRun("«" + name + "»", runs[i].RunProperties));
                    for (int k = i; k <= j; k++) runs[k].Remove();
                    i = j;
                }
            }
        }

        private static string FieldName(string instruction)
        {
            string[] parts = (instruction ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > 1 && parts[0].Equals("MERGEFIELD", StringComparison.OrdinalIgnoreCase) ? parts[1].Trim('"') : null;
        }

        // The elements to repeat: the table rows from the start row to the end row, else the paragraphs in between.
        internal static List<OpenXmlElement> Blocks(W.Paragraph first, W.Paragraph last)
        {
            OpenXmlElement a = first.Ancestors<W.TableRow>().FirstOrDefault(), b = last.Ancestors<W.TableRow>().FirstOrDefault();
            if (a == null || b == null || a.Parent != b.Parent) { a = first; b = last; }
            while (a.Parent != b.Parent)
            {
                if (a.Ancestors().Contains(b.Parent)) a = a.Parent;
                else b = b.Parent;
                if (a == b) return new List<OpenXmlElement> { a };
            }
            var blocks = new List<OpenXmlElement> { a };
            for (OpenXmlElement e = a; e != b; ) blocks.Add(e = e.NextSibling());
            return blocks;
        }
    }
}
