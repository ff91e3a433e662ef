// Stand-in for the Tesseract .NET wrapper (the members the project calls), built over the tesseract command line
// (Debian packages tesseract-ocr, tesseract-ocr-eng, tesseract-ocr-chi-sim).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Tesseract
{
    public enum EngineMode { Default }

    public class TesseractEngine : IDisposable
    {
        private readonly string _dataPath, _language;

        // A data path without .traineddata files falls back to the system's tessdata.
        public TesseractEngine(string datapath, string language, EngineMode engineMode)
        {
            // No language data is read or checked here, so a missing language fails only when text
            // is recognised, unlike the Tesseract wrapper, whose constructor throws.
            _dataPath = datapath != null && Directory.Exists(datapath) && Directory.EnumerateFiles(datapath, "*.traineddata").Any() ? datapath : null;
            _language = language;
        }

        /// <summary>
        /// The wrapper refuses a second page while one is undisposed; this stub allows any number.
        /// </summary>
        public Page Process(Pix image) => new Page(this, image);

        internal string Recognize(string imagePath)
        {
            var psi = new ProcessStartInfo("tesseract")
            {
                Arguments = "\"" + imagePath + "\" stdout -l " + _language + (_dataPath == null ? "" : " --tessdata-dir \"" + _dataPath + "\""),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (Process p = System.Diagnostics.Process.Start(psi))
            {
                string text = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("tesseract failed: " + error.Trim());
                return text;
            }
        }

        public void Dispose() { }
    }

    public class Pix : IDisposable
    {
        internal readonly string Path;
        private Pix(string path) { Path = path; }

        public static Pix LoadFromFile(string filename)
        {
            if (!File.Exists(filename)) throw new IOException("Failed to load image from file " + filename);
            return new Pix(System.IO.Path.GetFullPath(filename));
        }

        public void Dispose() { }
    }

    public class Page : IDisposable
    {
        private readonly TesseractEngine _engine;
        private readonly Pix _image;
        private string _text;
        internal Page(TesseractEngine engine, Pix image) { _engine = engine; _image = image; }

        public string GetText() => _text ?? (_text = _engine.Recognize(_image.Path));

        public void Dispose() { }
    }
}
