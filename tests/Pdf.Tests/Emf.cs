/*
 * Writes enhanced metafile records into a memory stream. Each record is a type, a byte size, and
 * the values, all as 32-bit little-endian integers. The constructor writes the header, and the
 * drawing methods chain further records. ToMetafile must come last: it appends the closing record
 * and patches the header's total size and record count before wrapping the bytes.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Pdf.Tests
{
    /// <summary>
    /// Builds a small enhanced metafile record by record. Mono can neither record metafiles nor
    /// hand their bytes back, so the Metafile keeps them in Tag, where the GDI stand-in reads them.
    /// </summary>
    internal class Emf
    {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly BinaryWriter _w;
        /// <summary>
        /// Counts every record written, the header and the closing one included.
        /// </summary>
        private int _records;

        internal Emf(int width, int height)
        {
            _w = new BinaryWriter(_stream);
            // width*254/30 turns units at 300 per inch into hundredths of a millimetre, /3000 into
            // millimetres and 25400/300 into micrometres: 2550 becomes 21590, 215 and 215900. The
            // two zeros after 0x10000 are the fields ToMetafile fills in.
            Record(1, 0, 0, width, height, 0, 0, width * 254 / 30, height * 254 / 30, 0x464D4520, 0x10000, 0, 0, 4, 0, 0, 0,
                width, height, width * 254 / 3000, height * 254 / 3000, 0, 0, 0, width * 25400 / 300, height * 25400 / 300);
        }

        internal Emf Record(int type, params int[] values)
        {
            _w.Write(type);
            // Size covers the 8-byte type and size pair plus four bytes per value; the header,
            // with 25 values, is 108 bytes.
            _w.Write(8 + 4 * values.Length);
            foreach (int v in values)
                _w.Write(v);
            _records++;
            return this;
        }

        internal Emf Line(int x1, int y1, int x2, int y2)
        {
            // Two records: the first takes the start point, the second the end point.
            return Record(27, x1, y1).Record(54, x2, y2);
        }

        internal Emf Font(int index, int height, string face)
        {
            // The index, then 23 ints, 96 bytes in all. The face name is copied from byte 32 and
            // has at most 64 bytes, so a face over 32 characters makes BlockCopy throw.
            int[] v = new int[1 + 23];
            v[0] = index;
            v[1] = height;
            v[5] = 400;
            byte[] name = Encoding.Unicode.GetBytes(face);
            Buffer.BlockCopy(name, 0, v, 32, name.Length);
            return Record(82, v);
        }

        internal Emf Text(int x, int y, string text, int[] advances)
        {
            byte[] chars = Encoding.Unicode.GetBytes(text);
            // 17 fixed ints, the UTF-16 text rounded up to whole ints, then one advance per
            // character: "Hello PDF" is 18 bytes, so 17 + 5 + 9 = 31 ints.
            int[] v = new int[17 + (chars.Length + 3) / 4 + text.Length];
            v[2] = v[3] = 10000;
            v[4] = 1;
            v[7] = x;
            v[8] = y;
            v[9] = text.Length;
            // Byte offsets from the record's start, header included: the text starts at 8 + 68 =
            // 76, and for "Hello PDF" the advances start at 76 + 20 = 96.
            v[10] = 8 + 17 * 4;
            v[14] = v[15] = -1;
            v[16] = v[10] + (chars.Length + 3) / 4 * 4;
            Buffer.BlockCopy(chars, 0, v, 17 * 4, chars.Length);
            for (int i = 0; i < text.Length; i++)
                v[v.Length - text.Length + i] = advances[text[i]];
            return Record(84, v);
        }

        internal Metafile ToMetafile()
        {
            Record(14, 0, 16, 20);
            byte[] bytes = _stream.ToArray();
            // Offsets 48 and 52 are the header's values 10 and 11, the zeros left for the file's
            // byte length and record count.
            BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 48);
            BitConverter.GetBytes(_records).CopyTo(bytes, 52);
            Metafile mf = new Metafile(new MemoryStream(bytes));
            mf.Tag = bytes;
            return mf;
        }
    }
}
