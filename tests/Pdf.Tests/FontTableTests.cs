/*
 * Checks font embedding for DejaVu Sans: the font data taken from a device context, the character
 * check against its cmap, and the subset made for one glyph. The helpers read the TrueType table
 * directory. It holds the table count at offset 4, then 16-byte entries from offset 12, each with
 * a tag, checksum, offset and length.
 */
using System;
using CalvoTia.PD;
using Xunit;

namespace Pdf.Tests
{
    public class FontTableTests
    {
        /// <summary>
        /// Reads size bytes with the most significant first: bytes 00 09 at offset 4 give 9.
        /// </summary>
        private static int BigEndian(byte[] data, int at, int size)
        {
            int val = 0;
            for (int i = 0; i < size; i++)
                val = (val << 8) | data[at + i];
            return val;
        }

        private static int Table(byte[] font, string tag)
        {
            for (int i = 0; i < BigEndian(font, 4, 2); i++)
                if (System.Text.Encoding.ASCII.GetString(font, 12 + 16 * i, 4) == tag)
                    return BigEndian(font, 12 + 16 * i + 8, 4);
            return -1;
        }

        [Fact]
        public void DejaVuSansCmapAndSubset()
        {
            Pdn pdf = new Pdn();
            IntPtr dc = COp.Win32.GetDC(IntPtr.Zero);
            COp.LOGFONT lf = new COp.LOGFONT { lfHeight = -1000, lfFaceName = "DejaVu Sans" };
            COp.Win32.SelectObject(dc, COp.Win32.CreateFontIndirect(ref lf));
            int size;
            byte[] font = pdf.GenerateFontData(dc, out size);
            COp.Win32.ReleaseDC(IntPtr.Zero, dc);
            // The font taken from the DC has nine tables.
            Assert.Equal(9, BigEndian(font, 4, 2));

            // The cmap alone decides without a DC: 'A' and the euro sign are in DejaVu Sans, a
            // private-use code is not.
            byte[] low = new byte[256];
            Assert.True(pdf.ValidateFontData(IntPtr.Zero, font, size, new ushort[] { 'A', 0x20AC }, 2, low));
            Assert.False(pdf.ValidateFontData(IntPtr.Zero, font, size, new ushort[] { 0xE000 }, 1, null));

            // The subset keeps glyph ids: 37 glyphs, long loca, glyph 36 whole and glyph 35 empty.
            int idx = pdf.AddToFontFileTable(font, size, lf, low);
            pdf.AddToGlyphTable(idx, 36);
            pdf.CompressFontFile(idx);
            byte[] subset = pdf.FontFile[idx].FontData;
            int loca = Table(subset, "loca"), origLoca = Table(font, "loca");
            // The subset has one table fewer, eight.
            Assert.Equal(8, BigEndian(subset, 4, 2));
            Assert.Equal(37, BigEndian(subset, Table(subset, "maxp") + 4, 2));
            // A value of 1 at head offset 50 marks four-byte loca entries, which the loca reads
            // below rely on.
            Assert.Equal(1, BigEndian(subset, Table(subset, "head") + 50, 2));
            Assert.Equal(0, BigEndian(subset, loca + 35 * 4, 4) - BigEndian(subset, loca + 34 * 4, 4));
            // A glyph's length is the next loca entry minus its own; glyph 36 spans as many bytes
            // as in the original font.
            Assert.Equal(BigEndian(font, origLoca + 37 * 4, 4) - BigEndian(font, origLoca + 36 * 4, 4),
                BigEndian(subset, loca + 37 * 4, 4) - BigEndian(subset, loca + 36 * 4, 4));
        }
    }
}
