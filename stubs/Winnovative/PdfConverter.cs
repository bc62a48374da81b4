// Stand-in for the Winnovative HTML to PDF converter (namespace Winnovative.WnvHtmlConvert): a plain
// renderer that writes the text of the HTML, without its markup, to a PDF with the page size,
// orientation and margins given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Winnovative.WnvHtmlConvert
{
    public enum PdfPageSize
    {
        A4
    }

    public enum PDFPageOrientation
    {
        Portrait,
        Landscape
    }

    public enum PdfCompressionLevel
    {
        Normal
    }

    public class PdfDocumentOptions
    {
        public PdfPageSize PdfPageSize { get; set; }
        public PDFPageOrientation PdfPageOrientation { get; set; }
        public PdfCompressionLevel PdfCompressionLevel { get; set; }
        public bool GenerateSelectablePdf { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
    }

    public class PdfConverter
    {
        private const float FontSize = 10f;
        private const float LineHeight = 12f;

        public PdfConverter()
        {
            PdfDocumentOptions = new PdfDocumentOptions();
        }

        public PdfDocumentOptions PdfDocumentOptions { get; private set; }

        /// <summary>
        /// Width in pixels that the HTML is laid out to; the text is wrapped to the page here.
        /// </summary>
        public int PageWidth { get; set; }

        public string LicenseKey { get; set; }

        /// <summary>
        /// The page is always A4 here, and PdfPageSize, PdfCompressionLevel, GenerateSelectablePdf,
        /// ShowHeader, ShowFooter, PageWidth and LicenseKey are never read, while the library
        /// applies each of these settings to the PDF it renders.
        /// </summary>
        public void SavePdfFromHtmlStringToFile(string htmlString, string outFile)
        {
            // A4 in points.
            float width = 595f, height = 842f;
            if (PdfDocumentOptions.PdfPageOrientation == PDFPageOrientation.Landscape)
            {
                float swap = width;
                width = height;
                height = swap;
            }
            PdfDocumentOptions o = PdfDocumentOptions;
            // Helvetica averages about half its size per character.
            int columns = Math.Max(10, (int)((width - o.LeftMargin - o.RightMargin) / (FontSize * 0.5f)));
            int rows = Math.Max(1, (int)((height - o.TopMargin - o.BottomMargin) / LineHeight));

            List<string> lines = Wrap(HtmlToText(htmlString ?? string.Empty), columns);
            var pages = new List<string>();
            for (int first = 0; first < lines.Count || pages.Count == 0; first += rows)
            {
                var content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, LineHeight, o.LeftMargin, height - o.TopMargin - FontSize);
                for (int i = first; i < Math.Min(lines.Count, first + rows); i++)
                {
                    content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
                }
                content.Append("ET");
                pages.Add(content.ToString());
            }
            WritePdf(outFile, pages, width, height);
        }

        private static string HtmlToText(string html)
        {
            // Scripts are removed without being run here, whereas the library loads the page in
            // its browser engine and runs its JavaScript before converting.
            string text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\s+", " ");
            text = Regex.Replace(text, @"<(br|/p|/div|/tr|/h[1-6]|/li|/table)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(text);
        }

        private static List<string> Wrap(string text, int columns)
        {
            var lines = new List<string>();
            foreach (string paragraph in text.Split('\n'))
            {
                string rest = paragraph.Replace('\t', ' ').Trim();
                while (rest.Length > columns)
                {
                    int cut = rest.LastIndexOf(' ', columns);
                    if (cut <= 0)
                    {
                        cut = columns;
                    }
                    lines.Add(rest.Substring(0, cut));
                    rest = rest.Substring(cut).TrimStart();
                }
                lines.Add(rest);
            }
            return lines;
        }

        private static string Escape(string line)
        {
            var sb = new StringBuilder();
            foreach (char c in line)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    sb.Append('\\');
                }
                // Latin-1 only: the standard font has no other characters.
                sb.Append(c < 256 ? c : '?');
            }
            return sb.ToString();
        }

        private static void WritePdf(string path, List<string> pages, float width, float height)
        {
            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content for each page.
            var objects = new List<string>();
            var kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
            {
                kids.AppendFormat("{0} 0 R ", 4 + 2 * i);
            }
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids, pages.Count));
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", width, height, 5 + 2 * i));
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", Encoding.GetEncoding(28591).GetByteCount(pages[i]), pages[i]));
            }

            Encoding latin1 = Encoding.GetEncoding(28591);
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var offsets = new List<long>();
                Action<string> write = s => { byte[] b = latin1.GetBytes(s); stream.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    write(string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }
                long xref = stream.Position;
                var table = new StringBuilder();
                table.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
                foreach (long offset in offsets)
                {
                    table.AppendFormat("{0:D10} 00000 n \n", offset);
                }
                table.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
                write(table.ToString());
            }
        }
    }
}
