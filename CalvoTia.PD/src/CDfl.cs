using System;
using System.IO;
using System.IO.Compression;

namespace CalvoTia.PD
{
    /// <summary>
    /// Deflate for PDF streams (FlateDecode): a zlib stream, i.e. a 2-byte header, the deflate data
    /// from System.IO.Compression and the Adler-32 checksum of the input, high byte first.
    /// </summary>
    class CDfl : COp
    {
        internal CDfl(Pdn Pdn) : base(Pdn)
        {
        }

        internal byte[] SsDeflate(byte[] InBuf, int InLen, out int pOutLen, bool HiComp)
        {
            MemoryStream OutStream = new MemoryStream();
            // 0x78 0xDA asks for best compression, 0x78 0x9C for the default; both pass the header
            // check (a multiple of 31).
            OutStream.WriteByte(0x78);
            OutStream.WriteByte((byte)(HiComp ? 0xDA : 0x9C));
            using (DeflateStream Deflate = new DeflateStream(OutStream, HiComp ? CompressionLevel.Optimal : CompressionLevel.Fastest, true))
            {
                Deflate.Write(InBuf, 0, InLen);
            }

            uint a = 1, b = 0;
            for (int i = 0; i < InLen; i++)
            {
                a = (a + InBuf[i]) % 65521;
                b = (b + a) % 65521;
            }
            uint adler = (b << 16) | a;
            for (int shift = 24; shift >= 0; shift -= 8)
                OutStream.WriteByte((byte)(adler >> shift));

            pOutLen = (int)OutStream.Length;
            return OutStream.ToArray();
        }

        /// <summary>
        /// The same for text held one byte per char; the result holds one byte per char too.
        /// </summary>
        internal char[] SsDeflate(char[] InBuf, int InLen, out int pOutLen, bool HiComp)
        {
            byte[] InBytes = new byte[InLen];
            for (int i = 0; i < InLen; i++)
                InBytes[i] = (byte)InBuf[i];
            byte[] OutBytes = SsDeflate(InBytes, InLen, out pOutLen, HiComp);
            char[] OutChars = new char[pOutLen];
            for (int i = 0; i < pOutLen; i++)
                OutChars[i] = (char)OutBytes[i];
            return OutChars;
        }
    }
}
