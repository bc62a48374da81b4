// Stand-in for the CalvoTia TE RTF text control (CalvoTia.TE.Tern): only the members this program
// calls, over a RichTextBox. It loads and shows the RTF it is given, breaks its text into lines and
// A4 pages (one-inch margins, in the box's font), moves between pages, prints them and draws each
// into an enhanced metafile (its EMF bytes also kept in the Metafile's Tag), and keeps pasted pictures
// as \pict groups in the RTF it hands back. Page formatting is plain: the text is set in one font,
// without the RTF's own formatting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CalvoTia.TE
{
    public class Tern : UserControl
    {
        /// <summary>
        /// TerGetParam's id for the number of pages.
        /// </summary>
        private const int TotalPagesParam = 5;

        // A4 and its one-inch margins, in twips (1440 an inch).
        private const int PageWidthTwips = 11906;
        private const int PageHeightTwips = 16838;
        private const int MarginTwips = 1440;

        // Pages are laid out at the screen's 96 dots an inch; the PDF writer takes their metafiles at 300 units an inch.
        private const int Dpi = 96;
        private const int PdfDpi = 300;

        private readonly RichTextBox _box;

        // Each line of the text as laid out on the pages, and where it starts in the text.
        private readonly List<string> _lines = new List<string>();
        private readonly List<int> _lineStarts = new List<int>();
        private int _linesPerPage = 1;
        private readonly List<Picture> _pictures = new List<Picture>();
        private string _rtf = string.Empty;
        private int _currentPage;
        // Where the user's caret was when Action was last raised (or the document loaded, or its page set in code).
        private int _caret;

        public delegate void EventAction(object sender, int actionType, int actionId);

        /// <summary>
        /// Raised when the user moves the caret with the keys or the mouse: not for the box's own selection changes (while
        /// a document loads, the page or zoom is set in code, or the box is shown and laid out).
        /// </summary>
        public event EventAction Action;

        public Tern()
        {
            _box = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, HideSelection = false };
            _box.KeyUp += delegate { CaretMoved(); };
            _box.MouseUp += delegate { CaretMoved(); };
            Controls.Add(_box);
        }

        #region Settings the program gives

        public bool BorderMargin { get; set; }
        public int Command { get; set; }
        public string DictPath { get; set; }
        public bool DoClassCleanup { get; set; }
        public string DocX { get; set; }
        public bool FittedView { get; set; }
        public string HtmlAddOnKey { get; set; }
        public bool InServer { get; set; }
        public bool InWebPage { get; set; }
        public bool PageMode { get; set; }
        public bool PrintViewMode { get; set; }
        public bool RTFOutput { get; set; }
        public bool ShowRuler { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowToolBar { get; set; }
        public bool ShowVertRuler { get; set; }
        public string SpellTimeKey { get; set; }
        public string TernKey { get; set; }
        public bool UseWindow { get; set; }

        public bool ReadOnlyMode
        {
            get { return _box.ReadOnly; }
            set { _box.ReadOnly = value; }
        }

        public bool WordWrap
        {
            get { return _box.WordWrap; }
            set { _box.WordWrap = value; }
        }

        public bool HorzScrollBar
        {
            get { return (_box.ScrollBars & RichTextBoxScrollBars.Horizontal) != 0; }
            set { _box.ScrollBars = value ? _box.ScrollBars | RichTextBoxScrollBars.Horizontal : _box.ScrollBars & ~RichTextBoxScrollBars.Horizontal; }
        }

        public bool VertScrollBar
        {
            get { return (_box.ScrollBars & RichTextBoxScrollBars.Vertical) != 0; }
            set { _box.ScrollBars = value ? _box.ScrollBars | RichTextBoxScrollBars.Vertical : _box.ScrollBars & ~RichTextBoxScrollBars.Vertical; }
        }

        /// <summary>
        /// The document, as RTF.
        /// </summary>
        public string Data
        {
            get { return GetTerBuffer(); }
            set { SetTerBuffer(value, null); }
        }

        #endregion

        /// <summary>
        /// Loads the document (RTF, or plain text) and splits it into pages.
        /// </summary>
        public bool SetTerBuffer(string data, string title)
        {
            _rtf = data ?? string.Empty;
            _pictures.Clear();
            if (_rtf.StartsWith(@"{\rtf", StringComparison.Ordinal))
                _box.Rtf = _rtf;
            else
                _box.Text = _rtf;
            Paginate();
            _currentPage = 0;
            _caret = 0;
            return true;
        }

        /// <summary>
        /// The document as RTF, with the pictures pasted since it was loaded at its end.
        /// </summary>
        public string GetTerBuffer()
        {
            string rtf = _rtf.StartsWith(@"{\rtf", StringComparison.Ordinal) ? _rtf : _box.Rtf;
            if (_pictures.Count == 0)
            {
                return rtf;
            }
            var groups = new StringBuilder();
            foreach (Picture picture in _pictures)
            {
                // The image as PNG in hex: the group has no braces inside.
                groups.AppendFormat(@"{{\pict\pngblip\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ", picture.Width, picture.Height, picture.ShownWidth * 15, picture.ShownHeight * 15);
                foreach (byte b in picture.Png)
                {
                    groups.Append(b.ToString("x2"));
                }
                groups.Append('}');
            }
            int end = rtf.LastIndexOf('}');
            return end < 0 ? @"{\rtf1\ansi " + groups + "}" : rtf.Substring(0, end) + groups + rtf.Substring(end);
        }

        /// <summary>
        /// Adds a picture, from the image given or else from the file, at its natural size; returns
        /// its id for TerSetPictSize.
        /// </summary>
        public int TerPastePicture(string fileName, object image, int alignment, int style, bool select)
        {
            Image picture = image as Image ?? Image.FromFile(fileName);
            using (var stream = new MemoryStream())
            {
                picture.Save(stream, ImageFormat.Png);
                _pictures.Add(new Picture { Png = stream.ToArray(), Width = picture.Width, Height = picture.Height, ShownWidth = picture.Width, ShownHeight = picture.Height });
            }
            return _pictures.Count;
        }

        /// <summary>
        /// Sets the shown size of a picture in pixels; -1, -1 is its natural size.
        /// </summary>
        public bool TerSetPictSize(int pictureId, int width, int height)
        {
            Picture picture = _pictures[pictureId - 1];
            picture.ShownWidth = width < 0 ? picture.Width : width;
            picture.ShownHeight = height < 0 ? picture.Height : height;
            return true;
        }

        /// <summary>
        /// View commands (zoom to page, fit to height...) have nothing to change here.
        /// </summary>
        public bool TerCommand(int command)
        {
            Command = command;
            return true;
        }

        public bool TerSetZoom(int percent)
        {
            _box.ZoomFactor = Math.Max(1, percent) / 100f;
            return true;
        }

        /// <summary>
        /// Shows the page (counted from 0; out-of-range pages go to the first or last).
        /// </summary>
        public bool TerSetPagePos(int page, int line)
        {
            _currentPage = Math.Max(0, Math.Min(page, PageCount - 1));
            _caret = _lineStarts.Count > 0 ? _lineStarts[_currentPage * _linesPerPage] : 0;
            _box.Select(_caret, 0);
            _box.ScrollToCaret();
            return true;
        }

        public bool TerGetPageCount(out int pageCount, out int currentPage)
        {
            pageCount = PageCount;
            currentPage = _currentPage;
            return true;
        }

        public int TerGetParam(int id)
        {
            return id == TotalPagesParam ? PageCount : 0;
        }

        public bool TerSetPrintPreview(bool preview)
        {
            PrintViewMode = preview;
            return true;
        }

        /// <summary>
        /// The page's size in twips.
        /// </summary>
        public bool TerGetPageOrientEx(int page, out int width, out int height)
        {
            width = PageWidthTwips;
            height = PageHeightTwips;
            return true;
        }

        /// <summary>
        /// The page as an enhanced metafile the size of the page (300 units an inch): one text record
        /// a line. The EMF bytes are also kept in the Metafile's Tag.
        /// </summary>
        public Metafile TerPageMetafilePdf(int page)
        {
            byte[] emf = PageEmf(page);
            return new Metafile(new MemoryStream(emf)) { Tag = emf };
        }

        /// <summary>
        /// Prints every page, after the print dialog if asked for; false if the user cancels it.
        /// </summary>
        public bool TerPrint(bool dialog)
        {
            using (var document = new PrintDocument())
            {
                int page = 0;
                document.PrintPage += (sender, e) =>
                {
                    DrawPage(e.Graphics, page++, e.MarginBounds);
                    e.HasMorePages = page < PageCount;
                };
                if (dialog)
                {
                    using (var printDialog = new PrintDialog { Document = document })
                    {
                        if (printDialog.ShowDialog(this) != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
                document.Print();
                return true;
            }
        }

        private void CaretMoved()
        {
            if (_box.SelectionStart == _caret)
                return;
            _caret = _box.SelectionStart;
            _currentPage = Math.Max(0, _lineStarts.FindLastIndex(start => start <= _caret)) / _linesPerPage;
            OnAction(0, _currentPage);
        }

        private void OnAction(int actionType, int actionId)
        {
            if (Action != null)
            {
                Action(this, actionType, actionId);
            }
        }

        private int PageCount
        {
            get { return Math.Max(1, (_lines.Count + _linesPerPage - 1) / _linesPerPage); }
        }

        private float LineHeight
        {
            get { return _box.Font.GetHeight(Dpi); }
        }

        /// <summary>
        /// Breaks the text into lines as wide as the page's text area; a page holds as many lines as
        /// its height takes.
        /// </summary>
        private void Paginate()
        {
            _lines.Clear();
            _lineStarts.Clear();
            float width = (PageWidthTwips - 2 * MarginTwips) * Dpi / 1440f;
            _linesPerPage = Math.Max(1, (int)((PageHeightTwips - 2 * MarginTwips) * Dpi / 1440f / LineHeight));
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                int start = 0;
                foreach (string paragraph in _box.Text.Split('\n'))
                {
                    string rest = paragraph;
                    int at = start;
                    do
                    {
                        int fitted, lines;
                        g.MeasureString(rest, _box.Font, new SizeF(width, LineHeight * 1.5f), StringFormat.GenericTypographic, out fitted, out lines);
                        fitted = rest.Length == 0 ? 0 : Math.Max(1, fitted);
                        _lines.Add(rest.Substring(0, fitted).TrimEnd());
                        _lineStarts.Add(at);
                        at += fitted;
                        rest = rest.Substring(fitted);
                    }
                    while (rest.Length > 0);
                    start += paragraph.Length + 1;
                }
            }
        }

        private IEnumerable<string> PageLines(int page)
        {
            for (int i = page * _linesPerPage; i < Math.Min(_lines.Count, (page + 1) * _linesPerPage); i++)
            {
                yield return _lines[i];
            }
        }

        private void DrawPage(Graphics g, int page, Rectangle bounds)
        {
            float y = bounds.Top;
            foreach (string line in PageLines(page))
            {
                g.DrawString(line, _box.Font, Brushes.Black, bounds.Left, y, StringFormat.GenericTypographic);
                y += _box.Font.GetHeight(g);
            }
        }

        /// <summary>
        /// The page as EMF records: header, the font, transparent black text from the top left, one
        /// ExtTextOutW a line, end of file.
        /// </summary>
        private byte[] PageEmf(int page)
        {
            int width = PageWidthTwips * PdfDpi / 1440, height = PageHeightTwips * PdfDpi / 1440, margin = MarginTwips * PdfDpi / 1440;
            float scale = (float)PdfDpi / Dpi;
            var records = new MemoryStream();
            var w = new BinaryWriter(records, Encoding.Unicode);
            int count = 0;
            Action<int, int[]> record = (type, values) =>
            {
                w.Write(type);
                w.Write(8 + 4 * values.Length);
                foreach (int value in values)
                    w.Write(value);
                count++;
            };

            // EMR_HEADER: bounds and frame (0.01 mm), " EMF", version, size and record count (set
            // below), 2 handles, no description or palette, device in pixels and millimetres.
            record(1, new[] { 0, 0, width - 1, height - 1, 0, 0, PageWidthTwips * 2540 / 1440, PageHeightTwips * 2540 / 1440,
                0x464D4520, 0x10000, 0, 0, 2, 0, 0, 0, width, height, PageWidthTwips * 254 / 14400, PageHeightTwips * 254 / 14400 });

            // EMR_EXTCREATEFONTINDIRECTW: object 1, a LOGFONTW of the box's font.
            Font font = _box.Font;
            w.Write(82);
            w.Write(8 + 4 + 92);
            w.Write(1);
            w.Write(-(int)Math.Round(font.SizeInPoints * PdfDpi / 72));
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(font.Bold ? 700 : 400);
            w.Write(new byte[] { (byte)(font.Italic ? 1 : 0), (byte)(font.Underline ? 1 : 0), (byte)(font.Strikeout ? 1 : 0), 1, 0, 0, 0, 0 });
            var face = new char[32];
            font.Name.CopyTo(0, face, 0, Math.Min(31, font.Name.Length));
            w.Write(face);
            count++;
            record(37, new[] { 1 });         // EMR_SELECTOBJECT
            record(18, new[] { 1 });         // EMR_SETBKMODE: transparent
            record(22, new[] { 0 });         // EMR_SETTEXTALIGN: top left
            record(24, new[] { 0 });         // EMR_SETTEXTCOLOR: black

            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                int y = margin;
                foreach (string line in PageLines(page))
                {
                    // EMR_EXTTEXTOUTW: bounds, GM_COMPATIBLE, scales, then the text at its reference
                    // point with its UTF-16 characters and their advances.
                    int textBytes = (line.Length * 2 + 3) / 4 * 4;
                    int lineWidth = (int)(g.MeasureString(line, font, PointF.Empty, StringFormat.GenericTypographic).Width * scale);
                    w.Write(84);
                    w.Write(76 + textBytes + 4 * line.Length);
                    foreach (int value in new[] { margin, y, margin + lineWidth, y + (int)(LineHeight * scale), 1 })
                        w.Write(value);
                    w.Write(1f);
                    w.Write(1f);
                    foreach (int value in new[] { margin, y, line.Length, 76, 0, 0, 0, -1, -1, 76 + textBytes })
                        w.Write(value);
                    w.Write(line.ToCharArray());
                    w.Write(new byte[textBytes - line.Length * 2]);
                    foreach (char c in line)
                        w.Write((int)Math.Round(g.MeasureString(c.ToString(), font, PointF.Empty, StringFormat.GenericTypographic).Width * scale));
                    count++;
                    y += (int)Math.Round(LineHeight * scale);
                }
            }
            record(14, new[] { 0, 16, 20 }); // EMR_EOF

            byte[] emf = records.ToArray();
            BitConverter.GetBytes(emf.Length).CopyTo(emf, 48);
            BitConverter.GetBytes(count).CopyTo(emf, 52);
            return emf;
        }

        private class Picture
        {
            public byte[] Png;
            public int Width;
            public int Height;
            public int ShownWidth;
            public int ShownHeight;
        }
    }
}
