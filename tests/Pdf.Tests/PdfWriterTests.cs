using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using CalvoTia.PD;
using Xunit;

namespace Pdf.Tests
{
    public class PdfWriterTests
    {
        /// <summary>
        /// A document begun behind the evaluation check: DrawEval is entered as while its message
        /// is up, so no message box waits; the licence state itself stays as it is.
        /// </summary>
        internal static Pdn NewDoc(string file)
        {
            Pdn pdf = new Pdn();
            pdf.InDrawEval = true;
            pdf.InWebServer = true;
            Assert.True(pdf.PdcStartDoc(file));
            return pdf;
        }

        internal static string Run(string tool, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode == 0 ? output : null;
            }
        }

        /// <summary>
        /// A line 2250 units long at y 900 and the text at (300, 300), 120 units high, with the
        /// advances of DejaVu Sans.
        /// </summary>
        internal static Metafile LineAndText(string text)
        {
            int[] advances = new int[256];
            IntPtr dc = COp.Win32.GetDC(IntPtr.Zero);
            COp.LOGFONT lf = new COp.LOGFONT { lfHeight = -120, lfFaceName = "DejaVu Sans" };
            COp.Win32.SelectObject(dc, COp.Win32.CreateFontIndirect(ref lf));
            COp.Win32.GetCharWidth(dc, 0, 255, advances);
            COp.Win32.ReleaseDC(IntPtr.Zero, dc);
            return new Emf(2550, 3300)
                .Record(38, 1, 0, 6, 0, 0)
                .Record(37, 1)
                .Line(150, 900, 2400, 900)
                .Font(2, -120, "DejaVu Sans")
                .Record(37, 2)
                .Text(300, 300, text, advances)
                .ToMetafile();
        }

        [Fact]
        public void MetafilePageRendersTextAndLine()
        {
            string file = Path.Combine(Path.GetTempPath(), "pdn-page.pdf");
            Pdn pdf = NewDoc(file);
            pdf.CompressText = true;
            pdf.PdcStartPage(12240, 15840);
            Assert.True(pdf.PdcDrawMetafile(LineAndText("Hello PDF"), 300, 300));
            pdf.PdcEndPage();
            Assert.True(pdf.PdcEndDoc());

            Assert.Contains("Hello PDF", Run("pdftotext", "\"" + file + "\" -"));
            Assert.NotNull(Run("pdftoppm", "-r 72 -gray \"" + file + "\" \"" + file + "\""));
            // One inch is 300 metafile units and 72 pixels: the line at y 900 lies on row 216.
            byte[] page = File.ReadAllBytes(file + "-1.pgm");
            Assert.StartsWith("P5\n612 792\n255\n", Encoding.ASCII.GetString(page, 0, 15));
            Assert.True(page[15 + 216 * 612 + 300] < 100);
            Assert.True(page[15 + 150 * 612 + 300] > 200);
        }

        /// <summary>
        /// Polygon16, Polygon, PolyPolygon16, Rectangle and Ellipse records inside a path bracket.
        /// </summary>
        [Theory]
        [InlineData(86, new[] { 600, 600, 1800, 1800, 4, 600 << 16 | 600, 600 << 16 | 1800, 1800 << 16 | 1800, 1800 << 16 | 600 })]
        [InlineData(3, new[] { 600, 600, 1800, 1800, 4, 600, 600, 1800, 600, 1800, 1800, 600, 1800 })]
        [InlineData(91, new[] { 600, 600, 1800, 1800, 1, 4, 4, 600 << 16 | 600, 600 << 16 | 1800, 1800 << 16 | 1800, 1800 << 16 | 600 })]
        [InlineData(43, new[] { 600, 600, 1800, 1800 })]
        [InlineData(42, new[] { 600, 600, 1800, 1800 })]
        public void ShapeBuiltWithNullPenAndBrushIsFilledByFillPath(int record, int[] shape)
        {
            string file = Path.Combine(Path.GetTempPath(), "pdn-path-" + record + ".pdf");
            Pdn pdf = NewDoc(file);
            pdf.PdcStartPage(12240, 15840);
            // A black brush is created; the path is built with the null pen and brush selected and
            // filled with the black brush: a shape within 600 to 1800 units, two to six inches.
            Metafile mf = new Emf(2550, 3300)
                .Record(39, 1, 0, 0, 0)
                .Record(37, unchecked((int)0x80000008))
                .Record(37, unchecked((int)0x80000005))
                .Record(59)
                .Record(record, shape)
                .Record(60)
                .Record(37, 1)
                .Record(62, 600, 600, 1800, 1800)
                .ToMetafile();
            Assert.True(pdf.PdcDrawMetafile(mf, 300, 300));
            pdf.PdcEndPage();
            Assert.True(pdf.PdcEndDoc());

            Assert.NotNull(Run("pdftoppm", "-r 72 -gray \"" + file + "\" \"" + file + "\""));
            // At 72 pixels an inch the shape lies within pixels 144 to 432; its middle is black.
            byte[] page = File.ReadAllBytes(file + "-1.pgm");
            Assert.True(page[15 + 288 * 612 + 288] < 100);
            Assert.True(page[15 + 500 * 612 + 288] > 200);
        }

        [Fact]
        public void FlateStreamIsZlibWithAdler32()
        {
            byte[] text = Encoding.ASCII.GetBytes("Wikipedia");
            int len;
            byte[] zlib = new Pdn().dfl.SsDeflate(text, text.Length, out len, false);

            Assert.Equal("78-9C", BitConverter.ToString(zlib, 0, 2));
            Assert.Equal("11-E6-03-98", BitConverter.ToString(zlib, len - 4, 4));
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(zlib, 2, len - 6), CompressionMode.Decompress))
                Assert.Equal("Wikipedia", new StreamReader(inflate).ReadToEnd());
        }

        [Fact]
        public void CrossReferenceTablePointsAtEveryObject()
        {
            Pdn pdf = NewDoc(Path.Combine(Path.GetTempPath(), "pdn-xref.pdf"));
            pdf.PdcStartPage(12240, 15840);
            pdf.PdcEndPage();
            byte[] bytes;
            Assert.True(pdf.PdcEndDoc(out bytes));
            string doc = Encoding.GetEncoding(28591).GetString(bytes);

            Assert.StartsWith("%PDF-1.4", doc);
            int xref = int.Parse(Regex.Match(doc, @"startxref\r\n(\d+)").Groups[1].Value);
            Assert.StartsWith("xref", doc.Substring(xref));
            MatchCollection entries = Regex.Matches(doc.Substring(xref), @"(\d{10}) 00000 n");
            Assert.Equal(entries.Count + 1, int.Parse(Regex.Match(doc, @"/Size (\d+)").Groups[1].Value));
            for (int i = 0; i < entries.Count; i++)
                Assert.StartsWith((i + 1) + " 0 obj", doc.Substring(int.Parse(entries[i].Groups[1].Value)));
            Assert.Matches(@"/Type/Pages[\s\S]*/Count 1", doc);
        }
    }
}
