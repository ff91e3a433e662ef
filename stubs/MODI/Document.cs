// Stand-in for the MODI (Microsoft Office Document Imaging) COM OCR objects the project calls,
// built over the Tesseract stand-in (the tesseract command line).
using System.Collections.Generic;
using Tesseract;

namespace MODI
{
    public enum MiLANGUAGES { miLANG_ENGLISH, miLANG_CHINESE_SIMPLIFIED }

    public class Document
    {
        private string _path;
        private readonly List<Image> _images = new List<Image>();

        public Images Images => new Images(_images);

        public void Create(string fileOpen)
        {
            _path = fileOpen;
            _images.Clear();
        }

        // One image per file; rotating and straightening are left to tesseract's page analysis.
        public void OCR(MiLANGUAGES langId, bool OCROrientImage, bool OCRStraightenImage)
        {
            string language = langId == MiLANGUAGES.miLANG_CHINESE_SIMPLIFIED ? "chi_sim" : "eng";
            using (var engine = new TesseractEngine(null, language, EngineMode.Default))
            using (Pix pix = Pix.LoadFromFile(_path))
            using (Page page = engine.Process(pix))
            {
                _images.Clear();
                _images.Add(new Image { Layout = new Layout { Text = page.GetText() } });
            }
        }

        public void Close(bool saveCall) { _images.Clear(); }
    }

    public class Images
    {
        private readonly List<Image> _items;
        internal Images(List<Image> items) { _items = items; }

        public int Count => _items.Count;

        public object this[int index] => _items[index];
    }

    public class Image
    {
        public Layout Layout { get; internal set; }
    }

    public class Layout
    {
        public string Text { get; internal set; }
    }
}
