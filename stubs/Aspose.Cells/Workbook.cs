// Stand-in for Aspose.Cells (the members the project calls), built over NPOI's HSSF: the workbook is written as Excel 97-2003 .xls;
// an .xls or .xlsx file that is read can be saved as an HTML page (one table per sheet).
using System;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Cells
{
    public class Workbook
    {
        internal readonly IWorkbook Book;
        internal ICellStyle DateStyle;

        public Workbook()
        {
            Book = new HSSFWorkbook();
            Worksheets = new WorksheetCollection(this);
        }

        // An .xls or .xlsx file.
        public Workbook(Stream stream)
        {
            Book = WorkbookFactory.Create(stream);
            Worksheets = new WorksheetCollection(this);
        }

        public WorksheetCollection Worksheets { get; }

        // The whole .xls file; GetBuffer() on the result gives exactly its bytes.
        public MemoryStream SaveToStream()
        {
            if (Book.NumberOfSheets == 0) Book.CreateSheet("Sheet1");
            var ms = new MemoryStream();
            Book.Write(ms);
            byte[] bytes = ms.ToArray();
            return new MemoryStream(bytes, 0, bytes.Length, false, true);
        }

        // The format follows the name: .htm/.html writes an HTML page of the sheets' shown values, anything else the workbook itself.
        public void Save(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext != ".htm" && ext != ".html")
            {
                using (var fs = File.Create(fileName)) Book.Write(fs);
                return;
            }
            var formatter = new DataFormatter();
            IFormulaEvaluator evaluator = Book.GetCreationHelper().CreateFormulaEvaluator();
            var html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>");
            for (int i = 0; i < Book.NumberOfSheets; i++)
            {
                ISheet sheet = Book.GetSheetAt(i);
                html.Append("<h3>").Append(Encode(sheet.SheetName)).Append("</h3><table border=\"1\" cellspacing=\"0\">");
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    html.Append("<tr>");
                    for (int c = 0; row != null && c < row.LastCellNum; c++)
                    {
                        CellRangeAddress merged = null;
                        for (int m = 0; m < sheet.NumMergedRegions && merged == null; m++)
                            if (sheet.GetMergedRegion(m).IsInRange(r, c)) merged = sheet.GetMergedRegion(m);
                        if (merged != null && (merged.FirstRow != r || merged.FirstColumn != c)) continue;
                        html.Append("<td");
                        if (merged != null) html.Append(" rowspan=\"").Append(merged.LastRow - merged.FirstRow + 1).Append("\" colspan=\"").Append(merged.LastColumn - merged.FirstColumn + 1).Append('"');
                        ICell cell = row.GetCell(c);
                        string text = cell == null ? "" : formatter.FormatCellValue(cell, evaluator);
                        html.Append('>').Append(text.Length == 0 ? "&nbsp;" : Encode(text).Replace("\n", "<br>")).Append("</td>");
                    }
                    html.Append("</tr>");
                }
                html.Append("</table>");
            }
            File.WriteAllText(fileName, html.Append("</body></html>").ToString(), new UTF8Encoding(false));
        }

        // Only the markup characters: Chinese text stays readable in the page's source.
        private static string Encode(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
    }

    public class WorksheetCollection
    {
        private readonly Workbook _book;
        internal WorksheetCollection(Workbook book) { _book = book; }

        public Worksheet this[int index]
        {
            get
            {
                while (_book.Book.NumberOfSheets <= index) _book.Book.CreateSheet("Sheet" + (_book.Book.NumberOfSheets + 1));
                return new Worksheet(_book, _book.Book.GetSheetAt(index));
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(Workbook book, ISheet sheet) { Cells = new Cells(book, sheet); }

        public Cells Cells { get; }
    }

    public class Cells
    {
        private readonly Workbook _book;
        private readonly ISheet _sheet;
        internal Cells(Workbook book, ISheet sheet) { _book = book; _sheet = sheet; }

        public Cell this[int row, int column]
        {
            get
            {
                IRow r = _sheet.GetRow(row) ?? _sheet.CreateRow(row);
                return new Cell(_book, r.GetCell(column) ?? r.CreateCell(column));
            }
        }

        // Last row / column holding a cell (-1 when the sheet is empty).
        public int MaxDataRow => _sheet.PhysicalNumberOfRows == 0 ? -1 : _sheet.LastRowNum;
        public int MaxDataColumn
        {
            get
            {
                int max = -1;
                for (int r = 0; r <= _sheet.LastRowNum; r++) max = Math.Max(max, (_sheet.GetRow(r)?.LastCellNum ?? 0) - 1);
                return max;
            }
        }
    }

    public class Cell
    {
        private readonly Workbook _book;
        private readonly ICell _cell;
        internal Cell(Workbook book, ICell cell) { _book = book; _cell = cell; }

        // Strings are kept as text, numbers as numbers, dates as numbers shown with a date format.
        public object Value
        {
            set
            {
                switch (value)
                {
                    case null: _cell.SetCellType(CellType.Blank); break;
                    case string s: _cell.SetCellValue(s); break;
                    case DateTime d:
                        _cell.SetCellValue(d);
                        if (_book.DateStyle == null)
                        {
                            _book.DateStyle = _book.Book.CreateCellStyle();
                            _book.DateStyle.DataFormat = _book.Book.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
                        }
                        _cell.CellStyle = _book.DateStyle;
                        break;
                    case IConvertible c when !(value is char) && !(value is bool):
                        _cell.SetCellValue(c.ToDouble(null)); break;
                    default: _cell.SetCellValue(value.ToString()); break;
                }
            }
        }

        // The value as the sheet shows it.
        public string StringValue => new DataFormatter().FormatCellValue(_cell);

        public void PutValue(string stringValue)
        {
            Value = stringValue;
        }
    }
}
