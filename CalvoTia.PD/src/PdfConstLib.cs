using System;
using System.IO;
using System.Runtime.InteropServices;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pdf.Tests")]

namespace CalvoTia.PD
{
    /// <summary>
    /// The PDF output state, the TrueType tables the font code reads and the metafile record
    /// layouts. Record structures follow the EMF layout after the 8-byte record header; TrueType
    /// values are read and saved in host (little-endian) order, so callers swap them with
    /// FixShort and FixLong.
    /// </summary>
    public class PdfConstLib
    {
        #region PDF output
        /// <summary>
        /// One PDF document being written: the object offsets, the page objects, the current line
        /// (text), the page content and resource streams, and the output buffer or file.
        /// </summary>
        internal class ClsPdfOut
        {
            internal int TotalObjects;
            internal int MaxObjects;
            internal int[] pObjectLoc;
            internal int TotalPages;
            internal int MaxPages;
            internal int[] pPageObj;
            internal int indents;
            internal int StreamType;
            internal int StateCount;
            internal uint flags;
            internal bool WritingControl;
            internal bool SpacePending;

            internal char[] text;
            internal int TextLen;
            internal int MaxTextLen;
            internal char[] pContent;
            internal int ContentLen;
            internal int ContentMaxLen;
            internal char[] pResource;
            internal int ResourceLen;
            internal int ResourceMaxLen;
            internal char[] buf;
            internal int BufLen;
            internal int BufIndex;
            internal BinaryWriter oFile;
        }

        internal class ClsPdfFont
        {
            internal string typeface;
            internal COp.LOGFONT lFont;
            internal bool IsUnicode;
            internal int FontFileIdx;
            internal int obj;
        }

        internal class ClsPdfPict
        {
            internal byte[] pMem;
            internal int pMemSize;
            internal RGBQUAD[] pColor;
            internal byte[] pStream;
            internal int len;
            internal int width;
            internal int height;
            internal int BitCount;
            internal int TerPict;
            internal int SubPict;
            internal int obj;
        }

        internal class ClsState
        {
            internal float sx, sy, tx, ty;
            internal int PathFlag;
            internal bool PathWritten;
            internal bool WritingPath;
            internal bool PathEndWritten;
            internal COp.XFORM xm;
            internal bool StIntersectClipRect;
            internal COp.RECT StClipRect;
        }

        internal class ClsEnumFonts
        {
            internal COp.LOGFONT[] pLogFont;
            internal int TotalLogFonts;
            internal int MaxLogFonts;
        }

        internal static class PDF_LINK_TYPE
        {
            internal const int URL = 0;
            internal const int DOCINT = 1;
            internal const int OLDLINK = 2;
        }

        internal struct StrHandleTable
        {
            internal bool InUse;
            internal uint color;
        }
        #endregion

        #region Fonts
        /// <summary>
        /// A font file kept for embedding: its sfnt data, the glyphs and characters in use and the
        /// pages (ExtFont ids) that use it.
        /// </summary>
        internal class ClsFontFile
        {
            internal COp.LOGFONT lFont;
            internal byte[] FontData;
            internal int FontDataSize;
            internal byte[] LowGlyphs;
            internal bool IsOpenType;
            internal int ObjNbr;
            internal ushort[] glyph;
            internal int TotalGlyphs;
            internal int MaxGlyphs;
            internal ushort[] chars;
            internal int TotalChars;
            internal int MaxChars;
            internal int[] ExtFont;
            internal int TotalExtFonts;
        }

        /// <summary>
        /// The sfnt offset subtable at the start of a font file (12 bytes).
        /// </summary>
        internal class ClsOffset
        {
            internal uint ScalerType;
            internal ushort NumTables, SearchRange, EntrySelector, RangeShift;

            internal ClsOffset(byte[] data, ref int x)
            {
                if (data == null)
                    return;
                ScalerType = PdcUtil.MakeUint(data, ref x);
                NumTables = PdcUtil.MakeUshort(data, ref x);
                SearchRange = PdcUtil.MakeUshort(data, ref x);
                EntrySelector = PdcUtil.MakeUshort(data, ref x);
                RangeShift = PdcUtil.MakeUshort(data, ref x);
            }

            internal static int SizeOf()
            {
                return 12;
            }

            internal void Save(byte[] data, ref int x)
            {
                PdcUtil.SaveUint(ScalerType, data, ref x);
                PdcUtil.SaveUshort(NumTables, data, ref x);
                PdcUtil.SaveUshort(SearchRange, data, ref x);
                PdcUtil.SaveUshort(EntrySelector, data, ref x);
                PdcUtil.SaveUshort(RangeShift, data, ref x);
            }
        }

        /// <summary>
        /// One 16-byte entry of the sfnt table directory.
        /// </summary>
        internal class ClsTableDir
        {
            internal string type;
            internal uint CheckSum;
            internal int offset;
            internal int length;

            internal ClsTableDir(byte[] data, ref int x)
            {
                if (data == null)
                    return;
                type = new string(new char[] { (char)data[x], (char)data[x + 1], (char)data[x + 2], (char)data[x + 3] });
                x += 4;
                CheckSum = PdcUtil.MakeUint(data, ref x);
                offset = (int)PdcUtil.MakeUint(data, ref x);
                length = (int)PdcUtil.MakeUint(data, ref x);
            }

            internal static int SizeOf()
            {
                return 16;
            }

            internal void Save(byte[] data, ref int x)
            {
                for (int i = 0; i < 4; i++)
                    data[x++] = (byte)type[i];
                PdcUtil.SaveUint(CheckSum, data, ref x);
                PdcUtil.SaveUint((uint)offset, data, ref x);
                PdcUtil.SaveUint((uint)length, data, ref x);
            }
        }

        internal class ClsCmapHdr
        {
            internal ushort version, NumSubtables;

            internal ClsCmapHdr(byte[] data, ref int x)
            {
                version = PdcUtil.MakeUshort(data, ref x);
                NumSubtables = PdcUtil.MakeUshort(data, ref x);
            }
        }

        internal class ClsCmapSubTable
        {
            internal ushort PlatformId, PlatformSpecId;
            internal uint offset;

            internal ClsCmapSubTable(byte[] data, ref int x)
            {
                PlatformId = PdcUtil.MakeUshort(data, ref x);
                PlatformSpecId = PdcUtil.MakeUshort(data, ref x);
                offset = PdcUtil.MakeUint(data, ref x);
            }
        }

        /// <summary>
        /// A format 0 cmap subtable: one glyph byte for each of the 256 codes.
        /// </summary>
        internal class ClsCmapFmt
        {
            internal ushort format, length, language;
            internal byte[] glyphs = new byte[256];

            internal ClsCmapFmt(byte[] data, ref int x)
            {
                format = PdcUtil.MakeUshort(data, ref x);
                length = PdcUtil.MakeUshort(data, ref x);
                language = PdcUtil.MakeUshort(data, ref x);
                Array.Copy(data, x, glyphs, 0, 256);
                x += 256;
            }
        }

        /// <summary>
        /// The fixed part of a format 4 cmap subtable; the segment arrays follow at x.
        /// </summary>
        internal class ClsCmapFmt4
        {
            internal ushort format, length, language, SegCount, SearchRange, EntrySelector, RangeShift;

            internal ClsCmapFmt4(byte[] data, ref int x)
            {
                format = PdcUtil.MakeUshort(data, ref x);
                length = PdcUtil.MakeUshort(data, ref x);
                language = PdcUtil.MakeUshort(data, ref x);
                SegCount = PdcUtil.MakeUshort(data, ref x);
                SearchRange = PdcUtil.MakeUshort(data, ref x);
                EntrySelector = PdcUtil.MakeUshort(data, ref x);
                RangeShift = PdcUtil.MakeUshort(data, ref x);
            }
        }

        /// <summary>
        /// The 10-byte glyph header of the glyf table.
        /// </summary>
        internal class ClsGlyph
        {
            internal short NumContours, xMin, yMin, xMax, yMax;

            internal ClsGlyph(byte[] data, ref int x)
            {
                NumContours = (short)PdcUtil.MakeUshort(data, ref x);
                xMin = (short)PdcUtil.MakeUshort(data, ref x);
                yMin = (short)PdcUtil.MakeUshort(data, ref x);
                xMax = (short)PdcUtil.MakeUshort(data, ref x);
                yMax = (short)PdcUtil.MakeUshort(data, ref x);
            }
        }

        /// <summary>
        /// The flags and glyph index that start each component of a compound glyph.
        /// </summary>
        internal class ClsCompoundGlyph
        {
            internal ushort flags, GlyphIdx;

            internal ClsCompoundGlyph(byte[] data, ref int x)
            {
                flags = PdcUtil.MakeUshort(data, ref x);
                GlyphIdx = PdcUtil.MakeUshort(data, ref x);
            }
        }
        #endregion

        #region GDI objects
        [StructLayout(LayoutKind.Sequential)]
        internal struct LOGPEN
        {
            internal uint lopnStyle;
            internal int lopnWidthX;
            internal int lopnWidthY;
            internal uint lopnColor;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct EXTLOGPEN
        {
            internal uint elpPenStyle;
            internal uint elpWidth;
            internal uint elpBrushStyle;
            internal uint elpColor;
            internal uint elpHatch;
            internal uint elpNumEntries;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct LOGBRUSH
        {
            internal uint lbStyle;
            internal uint lbColor;
            internal uint lbHatch;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct RGBQUAD
        {
            internal byte rgbBlue;
            internal byte rgbGreen;
            internal byte rgbRed;
            internal byte rgbReserved;
        }
        #endregion

        #region Metafile records (the part after type and size)
        [StructLayout(LayoutKind.Sequential)]
        internal struct StrPointRec
        {
            internal int x, y;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrOrgEx
        {
            internal int x, y;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrExtEx
        {
            internal int cx, cy;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrRectangle
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrPolygon16
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int count;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrPolyBezier16
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int count;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrPolyPolygon16
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int PolyCount;
            internal int PointCount;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrArc
        {
            internal COp.RECT rclBox;
            internal COp.OP_POINT ptlStart;
            internal COp.OP_POINT ptlEnd;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrFillRgn
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int cbRgnData;
            internal int ihBrush;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrRgnDataHeader
        {
            internal int dwSize;
            internal int iType;
            internal int nCount;
            internal int nRgnSize;
            internal COp.RECT rcBound;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrBitBlt
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int xDest, yDest, cxDest, cyDest;
            internal uint dwRop;
            internal int xSrc, ySrc;
            internal COp.XFORM xformSrc;
            internal uint crBkColorSrc;
            internal uint iUsageSrc;
            internal uint offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrStretchBlt
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int xDest, yDest, cxDest, cyDest;
            internal uint dwRop;
            internal int xSrc, ySrc;
            internal COp.XFORM xformSrc;
            internal uint crBkColorSrc;
            internal uint iUsageSrc;
            internal uint offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc;
            internal int cxSrc, cySrc;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrStretchDiBits
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal int xDest, yDest, xSrc, ySrc, cxSrc, cySrc;
            internal uint offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc;
            internal uint iUsageSrc;
            internal uint dwRop;
            internal int cxDest, cyDest;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrExtTextOut
        {
            internal int BoundsLeft, BoundsTop, BoundsRight, BoundsBottom;
            internal uint iGraphicsMode;
            internal float exScale, eyScale;
            internal int RefPointX, RefPointY;
            internal uint nChars;
            internal uint offString;
            internal uint fOptions;
            internal int RclLeft, RclTop, RclRight, RclBottom;
            internal uint offDx;
        }
        #endregion

        #region Comment records of the text control (bookmark, hyperlink, font id)
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct StrPdfBkm
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            internal byte[] sign;
            internal int level;
            internal int page;
            internal int y;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            internal string name;

            internal StrPdfBkm Copy()
            {
                StrPdfBkm copy = this;
                copy.sign = (byte[])sign.Clone();
                return copy;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct StrPdfHlink
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            internal byte[] sign;
            internal int type;
            internal int page;
            internal int x, y, width, height;
            internal int obj;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            internal string url;

            internal StrPdfHlink Copy()
            {
                StrPdfHlink copy = this;
                copy.sign = (byte[])sign.Clone();
                return copy;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct StrPdfFontId
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            internal byte[] sign;
            internal int FontId;
            internal int expand;
        }
        #endregion
    }

    /// <summary>
    /// Byte helpers: values are read and saved in host (little-endian) order.
    /// </summary>
    public class PdcUtil : PdfConstLib
    {
        internal static ushort MakeUshort(byte[] data, ref int x)
        {
            ushort val = (ushort)(data[x] | (data[x + 1] << 8));
            x += 2;
            return val;
        }

        internal static uint MakeUint(byte[] data, ref int x)
        {
            uint val = (uint)(data[x] | (data[x + 1] << 8) | (data[x + 2] << 16) | (data[x + 3] << 24));
            x += 4;
            return val;
        }

        internal static void SaveUshort(ushort val, byte[] data, ref int x)
        {
            data[x++] = (byte)val;
            data[x++] = (byte)(val >> 8);
        }

        internal static void SaveUint(uint val, byte[] data, ref int x)
        {
            SaveUshort((ushort)val, data, ref x);
            SaveUshort((ushort)(val >> 16), data, ref x);
        }

        internal static uint ResetUintFlag(ref uint flags, uint flag)
        {
            flags &= ~flag;
            return flags;
        }

        internal static int ResetUintFlag(ref int flags, int flag)
        {
            flags &= ~flag;
            return flags;
        }
    }

    /// <summary>
    /// The writer's base (the files call it pc): the document (e) and its four helpers. Every
    /// helper gets the document first and its references to the others with SetRef, once all
    /// exist.
    /// </summary>
    public class pc : PdcUtil
    {
        internal Pdn e;
        internal CDfl dfl;
        internal CEnc enc;
        internal CPdo pdo;
        internal CMisc misc;

        internal pc()
        {
        }

        internal pc(Pdn Pdn)
        {
            e = Pdn;
        }

        internal void SetRef()
        {
            dfl = e.dfl;
            enc = e.enc;
            pdo = e.pdo;
            misc = e.misc;
        }
    }
}
