/*
 * Turns EMF rectangle and line records into PDF path text, and finds or builds the font file data
 * that PDF text will embed. Drawing methods read the current pen and brush, then write operators
 * through WritePdfText with every y value negated; while WritingPath is set they write only
 * geometry, with no colour or paint operators. GetUnicodeFontFile is the font entry point: it
 * looks through the FontFile table, then builds data from the metafile DC through PdcGetFontData
 * (GenerateFontData followed by ValidateFontData), then tries installed fonts listed by
 * OurEnumFonts. AddToFontFileTable, AddToCharTable and AddToFontTable merge duplicates and grow
 * the shared FontFile, chars and font arrays, and ExtFontId links entries to the current page.
 * CompressFontFile later reads maxp, head and loca from a stored file and replaces its data with a
 * rebuilt, smaller one.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Microsoft.Win32;



namespace CalvoTia.PD
{
    using Region = System.Drawing.Region;
    using Rectangle = System.Drawing.Rectangle;
    using System.Windows.Forms;

    public partial class Pdn : CalvoTia.PD.COp
    {
        /// <summary>
        /// Emits PDF path operators for an EMF rectangle or rounded rectangle using the current pen
        /// and brush. Y values are negated because EMF y grows downward and PDF y grows upward. It
        /// always returns true; a null pen and null brush together produce no output outside a path.
        /// </summary>
        internal bool DoRectangle(System.Drawing.Imaging.EmfPlusRecordType type, pc.StrRectangle rect,
                int CornerWidth, int CornerHeight)
        {
            pc.ClsPdfOut pPdf = this.pPdf;
            int width, height;
            pc.LOGPEN logpen;
            pc.LOGBRUSH logbrush;
            string str;
            bool IsNullPen;
            bool IsNullBrush;

            // Each call returns the current object and reports through its out flag whether that
            // object is null, and so draws nothing.
            logpen = GetLogPen(out IsNullPen);
            logbrush = GetLogBrush(out IsNullBrush);

            // Outside a path, with neither pen nor brush nothing would be visible, so no color,
            // width or path text is written; inside one the outline is still part of the path.
            if (!this.WritingPath  &&  IsNullPen  &&  IsNullBrush)		// if not used, full transparency so skip rest
                return true;

            // The brush colour is passed with false and the pen colour with true, so the fill
            // colour and the stroke colour are set apart before any painting operator.
            if (!IsNullBrush)
                WriteColor(logbrush.lbColor, false);
            if (!IsNullPen)
                WriteColor(logpen.lopnColor, true);

            // "1 J" selects the PDF round line cap. Inside a path only geometry is written, so the
            // width and cap text is built but not emitted there.
            str = string.Format("{0} w 1 J ", logpen.lopnWidthX);		// line width
            if (!this.WritingPath)
                WritePdfText(pPdf, str, false);

            // Both values come from the bounds. For example, left 10 and right 110 give a width of
            // 100.
            width = rect.BoundsRight - rect.BoundsLeft;
            height = rect.BoundsBottom - rect.BoundsTop;

            // The PDF re operator takes x, y, width and height. With top 20 and height 50 it
            // starts at y -20 and runs -50 to y -70, which is the EMF bottom of 70 negated.
            if (type == EmfPlusRecordType.EmfRectangle)
            {
                if (this.WritingPath)
                {
                    str = string.Format("{0} {1} {2} {3} re ", rect.BoundsLeft,
                        -rect.BoundsTop, width, -height);
                    WritePdfText(pPdf, str, false);
                }
                else
                {
                    // A filled and outlined rectangle is written as two re operators, fill first,
                    // so the stroke is painted over the fill.
                    if (!IsNullBrush)				// filled?
                    {
                        str = string.Format("{0} {1} {2} {3} re f ", rect.BoundsLeft,
                            -rect.BoundsTop, width, -height);
                        WritePdfText(pPdf, str, false);
                    }
                    if (!IsNullPen)
                    {
                        str = string.Format("{0} {1} {2} {3} re S ", rect.BoundsLeft,
                            -rect.BoundsTop, width, -height);
                        WritePdfText(pPdf, str, false);
                    }
                }
            }
            else    // It's a roundrect
            {
                int[] x = new int[4];
                int[] y = new int[4];
                // Each corner size is kept below half the side, so the straight edges between
                // corners keep a positive length. For example, width 100 with CornerWidth 60 is
                // cut to 49.
                if (CornerWidth >= width / 2)
                    CornerWidth = width / 2 - 1;
                if (CornerHeight >= height / 2)
                    CornerHeight = height / 2 - 1;

                // x holds the left edge, the end of the left corners, the start of the right
                // corners and the right edge. For left 10, width 100 and corner 20 these are 10,
                // 30, 90 and 110. y works the same way from the top.
                x[0] = rect.BoundsLeft;
                x[1] = rect.BoundsLeft + CornerWidth;
                x[2] = rect.BoundsLeft + width - CornerWidth;
                x[3] = rect.BoundsLeft + width;

                y[0] = rect.BoundsTop;
                y[1] = rect.BoundsTop + CornerHeight;
                y[2] = rect.BoundsTop + height - CornerHeight;
                y[3] = rect.BoundsTop + height;

                // move to upper left starting point
                str = string.Format("{0} {1} m ", x[0], -y[1]);

                // clockwise from UL
                str += string.Format("{0} {1} {2} {3} {4} {5} c ",
                    x[0], -y[0],
                    x[0], -y[0],
                    x[1], -y[0]);
                str += string.Format("{0} {1} l ", x[2], -y[0]);
                // Each corner is one cubic Bezier whose two control points both sit on the sharp
                // corner of the bounds, so the curve bends toward that corner. The shape only
                // approximates an elliptical arc.
                str += string.Format("{0} {1} {2} {3} {4} {5} c ",
                    x[3], -y[0],
                    x[3], -y[0],
                    x[3], -y[1]);
                str += string.Format("{0} {1} l ", x[3], -y[2]);
                str += string.Format("{0} {1} {2} {3} {4} {5} c ",
                    x[3], -y[3],
                    x[3], -y[3],
                    x[2], -y[3]);
                str += string.Format("{0} {1} l ", x[1], -y[3]);
                str += string.Format("{0} {1} {2} {3} {4} {5} c ",
                    x[0], -y[3],
                    x[0], -y[3],
                    x[0], -y[2]);
                // The outline returns to its starting point with an explicit line segment rather
                // than a close-path operator.
                str += string.Format("{0} {1} l ", x[0], -y[1]);

                // Each painting operator ends the current path, so when a shape is both filled and
                // stroked the same outline text is written twice, once before f and once before S.
                if (this.WritingPath)
                    WritePdfText(pPdf, str, false);
                else
                {
                    if (!IsNullBrush)					// filled?
                    {
                        WritePdfText(pPdf, str, false);
                        WritePdfText(pPdf, "f ", false);
                    }

                    if (!IsNullPen)
                    {
                        WritePdfText(pPdf, str, false);
                        WritePdfText(pPdf, "S ", false);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Reads the pen together with its end cap style and hands the segment to DoLineTo2. A null
        /// pen ends the call only outside a path, because inside one the segment is still part of
        /// the geometry.
        /// </summary>
        internal bool DoLineTo(int x1, int y1, int x2, int y2)
        {
            pc.ClsPdfOut pPdf = this.pPdf;
            pc.LOGPEN logpen;
            bool IsNullPen;
            int EndCapStyle = 0;

            logpen = GetLogPen2(out IsNullPen, out EndCapStyle);
            if (IsNullPen && !WritingPath)    // don't just throw line away if writing paths
                return true;

            DoLineTo2(x1, y1, x2, y2, logpen.lopnWidthX, logpen.lopnColor, EndCapStyle);
            return true;
        }

        internal bool DoLineTo2(int x1, int y1, int x2, int y2,
                int width, uint color, int EndCapStyle)
        {
            pc.ClsPdfOut pPdf = this.pPdf;
            string str;

            // Inside a path, or while the current record is EmfCloseFigure, only a line to the end
            // point is appended, so the current point must already be set and x1/y1 are not used.
            // Otherwise a complete stroked segment is written: colour, width and cap, then move,
            // line and S.
            if (WritingPath || RecType == EmfPlusRecordType.EmfCloseFigure)
            {
                str = string.Format("{0} {1} l ", x2, -y2);
                WritePdfText(pPdf, str, false);
            }
            else
            {
                WriteColor(color, true);

                // EndCapStyle 0 becomes PDF cap 1 (round), and any other value becomes cap 0
                // (butt).
                str = string.Format("{0} w {1} J ", width,
                     EndCapStyle == 0 ? 1 : 0);
                WritePdfText(pPdf, str, false);

                // move to point and draw
                str = string.Format("{0} {1} m {2} {3} l S ", x1, -y1, x2, -y2);
                WritePdfText(pPdf, str, false);
            }

            return true;
        }

        /// <summary>
        /// Returns an index into FontFile whose data covers the str characters, or -1. IsCurFont is
        /// set true only when the data was built from the font selected into hMetaDC (step 2).
        /// </summary>
        internal unsafe int GetUnicodeFontFile(ushort[] str, int StrSize, out bool IsCurFont, bool IsAllLower)
        {
            int i, f, j;
            byte[] FontData;
            IntPtr hfont;
            pc.ClsEnumFonts cls = new pc.ClsEnumFonts();
            IntPtr hOldFont;
            COp.LOGFONT lFont;
            int FontDataSize=0;

            int CharSet;
            IntPtr LocaldhDC = hMetaDC;
            bool IsOpenType;
            // PdcGetFontData fills this 256-entry buffer with glyph ids for codes 0-255, and
            // AddToFontFileTable copies it into the new entry.
            byte[] LowGlyphs=new byte[256];

            IsCurFont = false;

            // Step 1: Scan through existing list of fonts to see if any has
            // all of the requested characters.  We like to use the same OpenType font
            // as then the PDF has all of the glyphs (but we support the same font subset
            // in multiple instances for troublesome Truetype fonts with missing glyphs)

            if (!PropMultiDoc && ExtFontId >= 0)
            {
                // Runs only when PropMultiDoc is false and ExtFontId is not negative, and accepts
                // only entries already linked to ExtFontId. Passing null for the glyph buffer
                // leaves the stored low-glyph tables unchanged.
                for (i = 0; i < TotalFontFiles; i++)
                {
                    for (f = 0; f < FontFile[i].TotalExtFonts; f++)
                    {
                        if (FontFile[i].ExtFont[f] == ExtFontId)  // only current doc/page fonts
                        {
                            if (ValidateFontData(
                                LocaldhDC,
                                FontFile[i].FontData,
                                FontFile[i].FontDataSize,
                                str,
                                StrSize,
                                null) != false)
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            // Step 2: Generate the font data for the requested character string. Verify that it
            // satisfies all characters before returning success
            lFont = GetLogFont();
            // The OpenType test comes before building data because it also decides the FontFile
            // flag and whether step 3 may run.
            IsOpenType = IsOTF(LocaldhDC);
            FontData = PdcGetFontData(LocaldhDC, str, StrSize, out FontDataSize, lFont, LowGlyphs);
            if (FontData != null)
            {
                // AddToFontFileTable returns the existing index when identical data is already
                // stored, so IsOpenType is set on that entry as well.
                j = AddToFontFileTable(FontData, FontDataSize, lFont, LowGlyphs);
                FontFile[j].IsOpenType = IsOpenType;
                IsCurFont = true;
                return j;
            }

            // Step 3: If a TT font, and the characters are all lower case, try some other fonts
            // with the same name, but on other character sets. This can work around
            // problems where the rest of the spec supports lc chars but the current
            // particular font doesn't
            if (IsOpenType == true && IsAllLower != true)
            {
                return -1;		// not an option for OpenType, or for mult lc chars
            }

            // When the string is not all lower case, any stored font file is accepted, not only
            // those linked to the current ExtFontId. All-lower-case strings skip this scan and go
            // straight to the installed fonts.
            if (IsAllLower != true)		// see if an already existing font file matches
            {
                for (i = 0; i < TotalFontFiles; i++)
                {
                    if (ValidateFontData(
                        LocaldhDC,
                        FontFile[i].FontData,
                        FontFile[i].FontDataSize,
                        str,
                        StrSize,
                        null) != false)
                    {
                        return i;
                    }
                }
            }

            // The fallback lists every installed family into cls and tries each one on a screen DC
            // from GetDC(IntPtr.Zero). That DC is released before returning on every path below
            // this point.
            FontDataSize = 0;
            IntPtr hDC = Win32.GetDC(IntPtr.Zero);
            // i stays -1 when no candidate passes, and that value is returned.
            i = -1;	// Reason for failure
            OurEnumFonts(cls);

            int CharSetOutter = 0;
            byte OrigCharSet = lFont.lfCharSet;
            bool retry;

            do
            {
                for (f = 0; f < cls.TotalLogFonts; f++)
                {
                    CharSet = (int)(cls.pLogFont[f].lfCharSet);

                    // on the retry pass, DEFAULT_CHARSET (1) fonts are matched as ANSI_CHARSET (0)
                    if (CharSetOutter > 0 && CharSet == 1)
                        CharSet = 0;

                    // A candidate is tried when its charset equals OrigCharSet or its face name
                    // compares equal to the current font's name. Only candidates that differ in
                    // both ways are skipped.
                    if (CharSet != OrigCharSet && lFont.lfFaceName != cls.pLogFont[f].lfFaceName)
                        continue;

                    // The candidate is created, selected into hDC only while PdcGetFontData reads
                    // it, then swapped back out and deleted, so each pass leaves hDC in its prior
                    // state.
                    hfont = Win32.CreateFontIndirect(ref cls.pLogFont[f]);
                    if (hfont == (IntPtr)0)
                        continue;
                    hOldFont = Win32.SelectObject(hDC, hfont);
                    FontData = PdcGetFontData(hDC, str, StrSize, out FontDataSize, cls.pLogFont[f], LowGlyphs);
                    Win32.SelectObject(hDC, hOldFont);
                    Win32.DeleteObject(hfont);

                    if (FontData != null)
                    {
                        // The first candidate that passes validation wins and the scan stops.
                        i = AddToFontFileTable(FontData, FontDataSize, cls.pLogFont[f], LowGlyphs);
                        break;
                    }
                }

                // At most one retry pass happens. It runs when nothing matched and either the
                // original charset is above 2 or the string is not all lower case. The retry
                // compares against charset 0 and counts charset-1 candidates as 0. For example,
                // OrigCharSet 0 with IsAllLower true gives no retry.
                retry = (i < 0 && CharSetOutter == 0 && (OrigCharSet > 2 || IsAllLower != true));
                if (retry)
                {	// Correct for character sets, see if gid's are the same anyway
                    OrigCharSet = 0;
                    CharSetOutter++;
                }
            } while (retry);

            // Only this fallback path records the requested characters in the chosen entry's char
            // table. Steps 1 and 2 return before reaching it.
            if (i >= 0)		// finish matching all characters requested, if got font
            {
                for (f = 0; f < StrSize; f++)
                {
                    AddToCharTable(i, str[f]);
                }
            }

            Win32.ReleaseDC(IntPtr.Zero, hDC);

            return i;
        }

        /// <summary>
        /// Appends chr to the char table of FontFile[idx] unless it is already there, and always
        /// returns true. Storage grows by 100 slots: from an empty entry the first call allocates
        /// 101 elements and sets MaxChars to 100, and when TotalChars reaches 99 the next new char
        /// grows MaxChars to 199.
        /// </summary>
        internal bool AddToCharTable(int idx, ushort chr)
        {
            int i;
            int total = FontFile[idx].TotalChars;

            for (i = 0; i < total; ++i)   // do a quick scan to avoid dupes
            {
                if (FontFile[idx].chars[i] == chr)
                    break;
            }

            if (i < total)	// already in the table?
                return true;

            // Growth starts one slot early (total + 1), and the array is always one element longer
            // than MaxChars.
            if (total + 1 >= FontFile[idx].MaxChars)		// need to alloc more?
            {
                int NewTotal = FontFile[idx].TotalChars + 100;
                if (FontFile[idx].chars == null)
                    FontFile[idx].chars = new ushort[NewTotal + 1];
                else
                    FontFile[idx].chars = ReAlloc(FontFile[idx].chars, NewTotal + 1);
                FontFile[idx].MaxChars = NewTotal;
            }

            FontFile[idx].chars[total] = chr;		// add char to end
            ++FontFile[idx].TotalChars;

            return true;
        }

        /// <summary>
        /// Adds a LOGFONT for every installed family to pFont, after any entries it already holds,
        /// and always returns true. Families whose 12-point Font construction throws are skipped.
        /// Storage grows 50 entries at a time.
        /// </summary>
        internal bool OurEnumFonts(pc.ClsEnumFonts pFont)
        {
            COp.LOGFONT logFont;
            IntPtr pHandle;
            string str;
            foreach(FontFamily ff in FontFamily.Families)
            {
                str = ff.Name;
                Font font;
                try
                {
                    font = new Font(new FontFamily(str), 12.0f);
                }
                catch (Exception)
                {
                    continue;
                }
                pHandle = font.ToHfont();
                if (pHandle != (IntPtr)0)
                {
                    // The first GetObject call, with size 0 and no buffer, returns the size the
                    // object needs. A nonzero result allows the second call to copy the LOGFONT.
                    int i = Win32.GetObject(pHandle, 0, (IntPtr)0);
                    if (i != 0)
                    {
                        i = Win32.GetObject(pHandle, i, out logFont);
                        if (i != 0)
                        {
                            if (pFont.TotalLogFonts >= pFont.MaxLogFonts)
                            {
                                int NewTotal = pFont.TotalLogFonts + 50;
                                if (pFont.pLogFont == null || pFont.MaxLogFonts == 0)
                                    pFont.pLogFont = new COp.LOGFONT[NewTotal + 1];
                                else
                                    pFont.pLogFont = ReAlloc(pFont.pLogFont, NewTotal + 1);
                                pFont.MaxLogFonts = NewTotal;
                            }
                            pFont.pLogFont[pFont.TotalLogFonts] = new COp.LOGFONT();
                            pFont.pLogFont[pFont.TotalLogFonts] = logFont;
                            ++pFont.TotalLogFonts;
                        }
                    }
                }

                // need to delete copy made by ToHfont
                DeleteObject(pHandle);
                font.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Returns the index of an entry holding identical data with the same charset, or appends a
        /// new one. The table grows to about five quarters of MaxFontFiles: 8 becomes 10, and 0
        /// falls back to TotalFontFiles + 10.
        /// </summary>
        internal int AddToFontFileTable(byte[] FontData, int FontDataSize, COp.LOGFONT lFont, byte[] LowGlyphs)
        {
            int i;
            int j;

            if ((i = FontFileExists(FontData, FontDataSize, lFont, true)) >= 0)
                return i;

            if (TotalFontFiles >= MaxFontFiles)
            {
                int NewTotal = MulDiv(MaxFontFiles, 5, 4);
                if (NewTotal <= TotalFontFiles)		// make sure we got bigger
                    NewTotal = TotalFontFiles + 10;

                if (FontFile == null)
                    FontFile = new pc.ClsFontFile[NewTotal + 1];
                else
                    FontFile = ReAlloc(FontFile, NewTotal + 1);
                if (FontFile == null)
                {
                    PrintError(23, "AddToFontFileTable");
                    return -1;
                }
                MaxFontFiles = NewTotal;
            }

            i = TotalFontFiles;
            ++TotalFontFiles;
            FontFile[i] = new pc.ClsFontFile();

            FontFile[i].FontData = FontData;
            FontFile[i].FontDataSize = FontDataSize;
            FontFile[i].lFont = lFont;

            // The caller's buffer is reused by later lookups, so its 256 glyph ids are copied into
            // an array owned by the entry.
            FontFile[i].LowGlyphs = new byte[256];
            for (j = 0; j < 256; ++j)	// which chars:gids exist in stream (prev avail)
                FontFile[i].LowGlyphs[j] =  LowGlyphs[j];
            // ObjNbr -1 means no PDF object has been assigned yet.
            FontFile[i].ObjNbr = -1;		// Object hasn't been assigned yet

            // Each entry can record up to 501 page ids. A new entry starts linked to the current
            // ExtFontId when that is not negative.
            FontFile[i].ExtFont = new int[501];
            FontFile[i].TotalExtFonts = 0;
            if (ExtFontId >= 0)
            {
                FontFile[i].ExtFont[0] = ExtFontId;
                FontFile[i].TotalExtFonts = 1;
            }
            return i;
        }

        internal unsafe byte[] PdcGetFontData(IntPtr hDC, ushort[] str, int StrSize,
            out int FontDataSize, COp.LOGFONT lFont,  byte[] LowGlyphs)
        {
            int i = -1;
            byte[] FontData = null;
            int j, k, n;
            ushort[] chars;
            bool IsAccepted = false;

            // Asking GetFontData for table 0 with no buffer returns the size of the whole font
            // file. A failure returns GDI_ERROR, which becomes -1 after the cast, so the positive
            // test rejects both failure and empty data.
            FontDataSize = (int)Win32.GetFontData(hDC, 0, 0, (IntPtr)0, 0);
            if (FontDataSize > 0)
            {
                // For a TrueType font the returned data is a rebuilt nine-table file and
                // FontDataSize is set to its size. For OpenType it is the whole file.
                FontData = GenerateFontData(hDC, out FontDataSize);
                if (FontData == null)
                    return null;

                // FontFileExists also adds the current ExtFontId to a matching entry, so this
                // lookup can link an existing file to the page.
                if (str != null && StrSize > 0)
                {
                    i = FontFileExists(FontData, FontDataSize, lFont, false);
                }

                // See if all requested chars are already in the char table of a matching font file
                if (i >= 0)
                {
                    chars = FontFile[i].chars;
                    k = FontFile[i].TotalChars;
                    for (n = 0; n < StrSize; n++)
                    {
                        // Repeated characters are checked once. In "aba" the third character
                        // matches the first and is skipped.
                        for (j = 0; j < n; j++)	// skip chars already checked
                        {
                            if (str[j] == str[n])
                                break;
                        }
                        if (j < n)
                            continue;

                        for (j = 0; j < k; j++)
                        {
                            if (chars[j] == str[n])
                                break;
                        }
                        // The first character missing from the table stops the loop with n below
                        // StrSize, so the string goes on to full validation.
                        if (j == k)		// char not in table
                            break;
                    }
                    if (n == StrSize)
                    {
                        IsAccepted = true;
                    }
                }
                if (IsAccepted == false  &&  FontData != null  &&  FontDataSize > 0)
                {
                    // Make sure all of the chars in the string are defined in the font
                    IsAccepted = ValidateFontData(hDC, FontData, FontDataSize, str, StrSize,
                        LowGlyphs);	// validate chars
                }
            }

            // On rejection the size is reset to 0 as well, so callers only need to test the
            // returned array for null.
            if (IsAccepted == false)
            {
                FontDataSize = 0;
                FontData = null;
            }
            return FontData;
        }

        // This function validates that all chars in str can be mapped by the font, and fills
        // pGlyphs with the glyph indexes of the single byte chars (00-FF).
        // Returns true if all of the chars were found.
        internal bool ValidateFontData(IntPtr hDC,
            byte[] FontData,
            int FontDataSize,
            ushort[] str, int StrSize,
            byte[] pGlyphs)
        {
            int i, j, f, x;
            bool rc = false;
            pc.ClsOffset offset;
            pc.ClsTableDir table;
            // The flag array is at least 256 long even for short strings.
            bool[] IsStrFound = new bool[StrSize > 256 ? StrSize : 256];

            if (pGlyphs != null)
            {
                for (i = 0; i < 256; ++i)
                    pGlyphs[i] = 0;
            }

            for (i = 0; i < StrSize; ++i)
                IsStrFound[i] = false;

            // Reading starts at the offset table at byte 0. Each ClsTableDir read advances x to
            // the next directory entry, and values are converted from big-endian with FixShort and
            // FixLong.
            x = 0;
            offset = new pc.ClsOffset(FontData, ref x);

            f = FixShort(offset.NumTables);
            for (i = 0; i < f; ++i)
            {
                table = new pc.ClsTableDir(FontData, ref x);
                // Only the cmap table is examined, and the break at the end of this loop body
                // means at most one cmap is parsed.
                if (table.type != "cmap")
                    continue;

                int ptr;
                int ptr2;
                int NumSubtables;
                int version;

                // ptr keeps the start of cmap, because each subtable offset is counted from there.
                ptr = x = (int)(FixLong(table.offset));

                int len = (int)(FixLong(table.length));
                // A cmap that runs past the end of the data stops parsing. Every character then
                // has to pass the glyph-index check below.
                if (x + len > FontDataSize)		// is table inside of font?
                {
                    break;
                }

                pc.ClsCmapHdr cmap_hdr = new pc.ClsCmapHdr(FontData, ref x);

                NumSubtables = (int)(FixShort(cmap_hdr.NumSubtables));
                version = (int)(FixShort(cmap_hdr.version));
                // Only cmap version 0 with 0 to 100 subtables is parsed. Anything else leaves
                // every character to the glyph-index check.
                if (version != 0)
                {
                    break;
                }
                if (NumSubtables < 0 || NumSubtables > 100)
                {
                    break;
                }

                for (j = 0; j < NumSubtables; j++)
                {
                    pc.ClsCmapSubTable subtable = new pc.ClsCmapSubTable(FontData, ref x);
                    ptr2 = ptr + (int)(FixLong(subtable.offset));
                    if (ptr2 >= FontDataSize)
                    {
                        break;
                    }

                    int format;
                    int PlatformId;
                    int PlatformSpecId;
                    int x3 = ptr2;

                    format = FixShort(pc.MakeUshort(FontData, ref x3));

                    PlatformId = FixShort(subtable.PlatformId);
                    PlatformSpecId = FixShort(subtable.PlatformSpecId);
                    // Platform 3, encoding 1, format 4 is the Windows Unicode BMP subtable. With
                    // an empty string, finding it ends the search, and the final check passes
                    // because there are no characters to test.
                    if (PlatformId == 3 &&PlatformSpecId == 1 && format == 4 && StrSize == 0)
                    {
                        rc = true;
                        break;
                    }

                    // A format 0 subtable maps one byte to one glyph. Its 256 glyph ids are copied
                    // to pGlyphs, and every character below 256 is marked found.
                    if (format == 0)	// byte encoding table
                    {
                        int x2 = ptr2;
                        pc.ClsCmapFmt CmapFmt = new pc.ClsCmapFmt(FontData, ref x2);
                        if (pGlyphs != null)
                        {
                            for (x3 = 0; x3 < 256; ++x3)
                                pGlyphs[x3] = CmapFmt.glyphs[x3];
                        }

                        for (x3 = 0; x3 < StrSize; ++x3)
                            if (str[x3] < 256)
                                IsStrFound[x3] = true;
                    }
                    else if (format == 4)	// more general table used for Unicode, Greek, Hebrew, etc
                    {
                        int x2 = ptr2;
                        int length;
                        int i2;
                        ushort[] end;
                        ushort[] start;
                        int toStrWinCharset;
                        int z;

                        pc.ClsCmapFmt4 CmapFmt = new pc.ClsCmapFmt4(FontData, ref x2);
                        // The format 4 header stores twice the segment count, so halving it gives
                        // the number of segments.
                        toStrWinCharset = (FixShort(CmapFmt.SegCount)) / 2;
                        z = x2;
                        ushort val;

                        // The array read first, named start, is followed by one reserved ushort
                        // and then the array named end. In the format 4 layout these are the end
                        // codes and then the start codes, so the test end[i2] <= ch && start[i2]
                        // >= ch means ch lies within a segment.
                        start = new ushort[toStrWinCharset + 1];
                        for (i2 = 0; i2 < toStrWinCharset; ++i2)
                        {
                            val = pc.MakeUshort(FontData, ref z);		// get ready for next ushort
                            start[i2] = FixShort(val);
                        }
                        // need to skip the reserved field
                        pc.MakeUshort(FontData, ref z);		// dummy field

                        end = new ushort[toStrWinCharset + 1];
                        for (i2 = 0; i2 < toStrWinCharset; ++i2)
                        {
                            val = pc.MakeUshort(FontData, ref z);		// get ready for next ushort
                            end[i2] = FixShort(val);
                        }

                        for (x3 = 0; x3 < StrSize; ++x3)
                        {
                            // Control characters below 32 never block acceptance, here or in the
                            // final loop.
                            if (str[x3] < 32)	// skip control chars
                                continue;

                            // The scan stops at the first character outside every segment, so any
                            // earlier equal character reached here was already found.
                            for (length = 0; length < x3; ++length)	// short circuit tough chars already done
                                if (str[length] == str[x3])
                                    break;
                            if (length < x3)	// found a dual
                            {
                                IsStrFound[x3] = true;
                                continue;
                            }

                            for (i2 = 0; i2 < toStrWinCharset; ++i2)
                            {
                                if (end[i2] <= str[x3] && start[i2] >= str[x3])
                                {
                                    IsStrFound[x3] = true;
                                    break;
                                }
                            }
                            if (i2 == toStrWinCharset)
                            {
                                // The remaining characters stay unmarked and fall to the
                                // glyph-index check.
                                break;
                            }
                        }
                    }
                }
                break;
            }

            // Characters still unmarked are looked up with GetGlyphIndex on hDC. The check fails
            // on a zero hDC, on 0xFFFF (taken as missing), or when a character below 256 maps to a
            // glyph id of 256 or more, which the byte table cannot hold.
            for (i = 0; i < StrSize; ++i)
            {
                if (str[i] < 32)	// skip control chars
                    continue;
                if (IsStrFound[i] == false)
                {
                    if (hDC == (IntPtr)0)
                    {
                        break;
                    }
                    ushort GlyphIndex;
                    GlyphIndex = GetGlyphIndex(hDC, str[i]);
                    if (GlyphIndex == 0xFFFF)
                    {
                        break;
                    }
                     if (str[i] < 256)
                    {
                        if (GlyphIndex >= 256)
                        {
                            break;
                        }
                        if (pGlyphs != null)
                            pGlyphs[str[i]] = (byte)GlyphIndex;
                    }
                }
            }
            // Success means the loop reached StrSize without a break.
            rc = (i == StrSize) ? true : false;
            return rc;
        }

        /// <summary>
        /// Returns the first entry whose data has the same size, the same charset and identical
        /// bytes, or -1. The face name is not compared.
        /// </summary>
        internal int FontFileExists(byte[] FontData, int FontDataSize, COp.LOGFONT lFont, bool release)
        {
            for (int i = 0; i < TotalFontFiles; i++)
            {
                if (FontFile[i].FontDataSize != FontDataSize)
                    continue;

                if (FontFile[i].lFont.lfCharSet != lFont.lfCharSet)
                    continue;

                int j;
                for (j = 0; j < FontDataSize; j++)
                {
                    if (FontFile[i].FontData[j] != FontData[j])
                        break;
                }
                if (j < FontDataSize)
                    continue;

                // We found a match.  Link to the current page if this font file
                // hasn't been used here before (and if doing multiple pages w/one file)
                if (ExtFontId >= 0 && FontFile[i].TotalExtFonts + 1 < MAX_EXT_FONTS)
                {
                    for (j = 0; j < FontFile[i].TotalExtFonts; j++)
                    {
                        if (FontFile[i].ExtFont[j] == ExtFontId)
                            break;
                    }
                    if (j == FontFile[i].TotalExtFonts)
                    {
                        int x = FontFile[i].TotalExtFonts;
                        FontFile[i].ExtFont[x] = ExtFontId;
                        ++FontFile[i].TotalExtFonts;
                    }
                }
                return i;
            }
            return -1;
        }

        /// <summary>
        /// For OpenType fonts this returns the whole font file. For TrueType it builds a new file
        /// from nine tables read from the font selected into hDC. If any of the nine tables is
        /// missing, GetFontData fails and the result is null with a size of 0.
        /// </summary>
        internal unsafe byte[] GenerateFontData(IntPtr hDC, out int pFontDataSize)
        {
            byte[] FontData = null;
            string[] TableNames = new string[10];
            int TablePtr, Len, i, LocaPad;
            int NumTables = 0;
            int j, k;

            int x;
            int dirbytes=0;
            pc.ClsOffset offset = new pc.ClsOffset(null, ref dirbytes);
            pc.ClsTableDir table = new pc.ClsTableDir(null, ref dirbytes);
            pFontDataSize = 0;		// "return"

            if (IsOTF(hDC))
            {
                Len = (int)Win32.GetFontData(hDC, 0, 0, (IntPtr)0, 0);
                if (Len == -1)
                    return null;

                // The array is one byte longer than Len, but pFontDataSize reports Len.
                FontData = new byte[Len + 1];
                Win32.GetFontData(hDC, 0, 0, FontData, (uint)Len);
                pFontDataSize = Len;
                return FontData;
            }

            TableNames[NumTables] = "head";
            ++NumTables;
            TableNames[NumTables] = "hhea";
            ++NumTables;
            TableNames[NumTables] = "loca";
            ++NumTables;
            TableNames[NumTables] = "maxp";
            ++NumTables;
            TableNames[NumTables] = "cvt ";
            ++NumTables;
            TableNames[NumTables] = "prep";
            ++NumTables;
            TableNames[NumTables] = "glyf";
            ++NumTables;
            TableNames[NumTables] = "hmtx";
            ++NumTables;
            TableNames[NumTables] = "cmap";
            ++NumTables;
            // Table data is placed after the offset table and the nine directory entries. TablePtr
            // tracks where the next table goes.
            TablePtr = pc.ClsOffset.SizeOf() + NumTables * pc.ClsTableDir.SizeOf();

            FontData = new byte[TablePtr];

            offset.ScalerType = (uint)FixLong(0x10000);
            offset.NumTables = FixShort((ushort)NumTables);

            // k becomes floor(log2(NumTables)). For 9 tables: 9, 4, 2, 1 gives k = 3, so
            // SearchRange = 8 * 16 = 128, EntrySelector = 3 and RangeShift = 144 - 128 = 16, as
            // the sfnt header requires.
            i = NumTables;
            k = 0;
            while (i >= 2)
            {
                i = i / 2;
                ++k;
            }

            x = (1 << k) * 16;
            offset.SearchRange = FixShort((ushort)(x));
            offset.EntrySelector = FixShort((ushort)(k));
            offset.RangeShift = FixShort((ushort)((NumTables * 16) - (x)));

            // After the header is saved at byte 0, x points at the first directory entry. Each
            // table.Save then advances x to the next entry while the data is appended at TablePtr.
            x = 0;
            offset.Save(FontData, ref x);

            for (i = 0; i < NumTables; ++i)
            {
                Len = (int)Win32.GetFontData(hDC, MakeTableName(TableNames[i]), 0, (IntPtr)0, 0);
                if (Len == -1)
                {
                    return null;
                }
                // Table data is padded to a multiple of four. For example, Len 13 becomes 16.
                LocaPad = 4 * ((Len + 3) / 4);	// data is padded to longword on disk
                // The array is grown to hold this table's padded data after everything written so
                // far.
                FontData = ReAlloc(FontData, TablePtr + LocaPad);
                byte[] TableData = new byte[LocaPad];	// data is padded to longword on disk
                Win32.GetFontData(hDC, MakeTableName(TableNames[i]), 0, TableData, (uint)Len);
                CopyArray(TableData, 0, FontData, TablePtr, Len);

                // Fill in the now known values --//
                table.type = TableNames[i];

                if (LocaPad > Len)		// pad to long word
                {
                    for (j = Len; j < LocaPad; ++j)
                        FontData[TablePtr + j] = 0;
                }

                // Save the latest data, write as big-endian
                table.offset = FixLong(TablePtr);
                table.length = FixLong(Len);
                // The checksum covers the padded bytes, but the length field stores the unpadded
                // Len.
                table.CheckSum = FixLong(TableCheckSum(FontData, TablePtr, LocaPad));
                table.Save(FontData, ref x);
                TablePtr += LocaPad;
            }
            pFontDataSize = TablePtr;
            return FontData;
        }


        // determine if font is OpenType (has no glyf table)
        internal unsafe bool IsOTF(IntPtr hDC)
        {
            // A failed query for glyf returns -1, so a font without TrueType outlines counts as
            // OpenType. Any other failure of the query gives the same answer.
            int len = (int)Win32.GetFontData(hDC, MakeTableName("glyf"), 0, (IntPtr)0, 0);
            bool IsOpenType = ((len == -1) ? true : false);
            return IsOpenType;
        }
        internal uint MakeTableName(string x)
        {
            // Packs the four-character tag with its first character in the low byte, the order
            // GetFontData expects, so "glyf" puts 'g' lowest. The name must have at least four
            // characters, which is why "cvt " keeps its trailing space.
            return (uint)((x[3] << 24) | (x[2] << 16) | (x[1] << 8) | x[0]);
        }

        /// <summary>
        /// Returns the index of a matching PDF font entry or appends a new one. The table grows the
        /// same way as the font file table, and PrintError is reported if the array cannot be
        /// obtained.
        /// </summary>
        internal int AddToFontTable(string typeface, COp.LOGFONT lFont, bool IsUnicode, int FontFileIdx)
        {
            int i;

            if ((i = FontExists(typeface, lFont, IsUnicode, FontFileIdx)) >= 0)
                return i;

            // No lFont found
            if (TotalFonts >= MaxFonts)
            {
                int NewTotal = MulDiv(MaxFonts, 5, 4);
                if (NewTotal <= TotalFonts)		// make sure we got bigger
                    NewTotal = TotalFonts + 10;

                if (font == null)
                    font = new pc.ClsPdfFont[NewTotal + 1];
                else
                    font = ReAlloc(font, NewTotal + 1);
                if (font == null)
                {
                    PrintError(23, "AddToFontTable");
                    return -1;
                }
                MaxFonts = NewTotal;
            }

            i = TotalFonts;
            ++TotalFonts;

            font[i] = new pc.ClsPdfFont();

            font[i].typeface = typeface;
            font[i].lFont = lFont;
            font[i].IsUnicode = IsUnicode;
            font[i].FontFileIdx = FontFileIdx;
            return i;
        }

        /// <summary>
        /// Typeface names are compared without regard to case. Height, width and face name in the
        /// LOGFONT are not compared, so different sizes of the same style share one entry.
        /// </summary>
        internal int FontExists(string typeface, COp.LOGFONT lFont,
                             bool IsUnicode, int FontFileIdx)
        {
            for (int i = 0; i < TotalFonts; i++)
            {
                if (string.Compare(font[i].typeface, typeface, true) != 0)
                    continue;

                if (font[i].IsUnicode != IsUnicode)
                    continue;
                if (font[i].FontFileIdx != FontFileIdx)
                    continue;
                if (font[i].lFont.lfEscapement != lFont.lfEscapement)
                    continue;
                if (font[i].lFont.lfOrientation != lFont.lfOrientation)
                    continue;
                if (font[i].lFont.lfWeight != lFont.lfWeight)
                    continue;
                if (font[i].lFont.lfItalic != lFont.lfItalic)
                    continue;
                if (font[i].lFont.lfUnderline != lFont.lfUnderline)
                    continue;
                if (font[i].lFont.lfStrikeOut != lFont.lfStrikeOut)
                    continue;
                if (font[i].lFont.lfCharSet != lFont.lfCharSet)
                    continue;
                if (font[i].lFont.lfOutPrecision != lFont.lfOutPrecision)
                    continue;
                if (font[i].lFont.lfClipPrecision != lFont.lfClipPrecision)
                    continue;
                if (font[i].lFont.lfQuality != lFont.lfQuality)
                    continue;
                if (font[i].lFont.lfPitchAndFamily != lFont.lfPitchAndFamily)
                    continue;
                return i;
            }

            return -1;	// not found
        }

        /// <summary>
        /// Replaces the font data of entry idx with a rebuilt copy from GenerateCompressedFontData,
        /// and always returns true. The glyph count, loca format and glyph offsets are read first
        /// and drive which glyphs are kept.
        /// </summary>
        internal bool CompressFontFile(int idx)
        {
            byte[] ptr = FontFile[idx].FontData;
            int InLen = FontFile[idx].FontDataSize;

            byte[] pBrk;				// start of new font
            int OutLen;
            int i, j, k;

            uint offset;
            int TotalGlyphRecords;
            bool LocaIsLong;
            int[] offsets;
            ushort[] glyph;

            int MacStyle;
            ushort MacStyle_us;

            int x, d;

            // In maxp the glyph count is the big-endian ushort at byte 4.
            x = GetFontTablePtr(ptr, "maxp", out d);   // sets len which we don't need
            x += 4;
            TotalGlyphRecords = pc.MakeUshort(ptr, ref x);
            TotalGlyphRecords = FixShort((ushort)(TotalGlyphRecords));

            x = GetFontTablePtr(ptr, "head", out d);   // sets len which we don't need
            // The short at byte 50 of head is indexToLocFormat in the TrueType head layout.
            // True(MacStyle) decides from it whether loca entries are read as 32-bit values.
            x += 50;
            MacStyle_us = pc.MakeUshort(ptr, ref x);
            MacStyle = FixShort(MacStyle_us);

            LocaIsLong = True(MacStyle);
            offsets = new int[TotalGlyphRecords + 1];

            x = GetFontTablePtr(FontFile[idx].FontData, "loca", out d);

            // loca holds one more entry than there are glyphs, so the last entry marks where the
            // final glyph ends.
            for (i = 0; i < TotalGlyphRecords + 1; ++i)
            {
                if (LocaIsLong)
                {
                    offset = pc.MakeUint(FontFile[idx].FontData, ref x);	// in bytes
                    offsets[i] = FixLong((int)offset);
                }
                else
                {
                    ushort offset2 = pc.MakeUshort(FontFile[idx].FontData, ref x);
                    // Short loca entries store half the byte offset. For example, 0x0010 means
                    // byte 32.
                    offsets[i] = FixShort(offset2) * 2;
                }
            }

            // Get rid of duplicates based on offset - i.e. each character may have one or more
            // names which all point to the same glyph. Note that whenever we get here we will
            // always have at least one character and glyph, the undefined ones - #000
            AddToGlyphTable(idx, 0);    // always have undefined glyph
            // Glyph 0 is added before the in-use glyphs, so the output always has the undefined
            // glyph.
            UpdateInUseGlyphTable(idx, offsets, TotalGlyphRecords);

            // Better sort the glyphs so that OpenType reads in ascending order
            j = FontFile[idx].TotalGlyphs;
            // glyph is the same array object as the entry's table, so this exchange sort reorders
            // the stored glyph list in place.
            glyph = FontFile[idx].glyph;

            for (i = 0; i < j; ++i)
            {
                for (k = i + 1; k < j; ++k)
                {
                    if (glyph[k] < glyph[i])
                    {
                        ushort swap = glyph[i];
                        glyph[i] = glyph[k];
                        glyph[k] = swap;
                    }
                }
            }

            // walk through glyph table, pulling go ranges
            pBrk = GenerateCompressedFontData(idx, offsets, TotalGlyphRecords, out OutLen);

            // The new data and its length replace the old ones together, so the size always
            // matches the array.
            FontFile[idx].FontData = pBrk;
            FontFile[idx].FontDataSize = OutLen;
            return true;
        }

    }
}
