/*
 * Turns Windows GDI fonts into PDF font objects, builds reduced TrueType font programs for
 * embedding, and converts EMF bitmap records into PDF images, all on the Pdn partial class. The
 * FontFile entries are shared state: AddToGlyphTable and UpdateInUseGlyphTable collect glyph
 * indices into them, GenerateCompressedFontData builds a new sfnt from that list with
 * GetFontTablePtr, and WriteFontObjects embeds the stored FontData and caches the object number in
 * ObjNbr. All PDF output goes through pPdf. The three blit handlers check record offsets with
 * RecordRangeFits before handing bitmap pointers to WriteImage, while PlayAndWriteImage first
 * renders the record through a metafile DC.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CalvoTia.PD
{
    public partial class Pdn : COp
    {

        /// <summary>
        /// Writes the objects for font idx in dependency order (widths, font file, descriptor, CID
        /// font, font), because each later dictionary cites earlier object numbers. It returns the
        /// top-level font object number, or -1 if the GDI font cannot be created. Unicode fonts
        /// become Type0 over a CIDFontType2 and get an embedded FontFile2. Other fonts get a width
        /// array covering codes 30 to 255 and no font file.
        /// </summary>
        unsafe private int WriteFontObjects(int idx, IntPtr hDC)
        {
            pc.ClsPdfOut pText = pPdf;
            int ret = 0;
            // These bounds must match the width loop below, which starts at first and runs to 255,
            // and the /FirstChar and /LastChar entries. That gives 226 widths.
            int first = 30, last = 255;
            int i, j;
            int WidthObject = 0;
            int FontFileObject = 0;
            int FontDescriptor = 0;
            int FontObject = 0;
            int CIDFontObject = 0;
            LOGFONT lf;
            COp.TEXTMETRIC tm;
            IntPtr hFont, hOld;
            int[] CharWidth = new int[256];
            string scratch, name;
            int maxWidth = 0;
            bool first_char = false;
            bool FontFileGenerated = false;
            byte[] FontFileData = null;
            int FontFileSize = 0;

            lf = font[idx].lFont;
            first_char = font[idx].IsUnicode;
            // A negative lfHeight asks GDI for the character (em) height, so metrics and widths
            // come out against a 1000-unit em, the scale PDF uses for glyph widths and descriptor
            // metrics.
            lf.lfHeight = -1000;
            lf.lfWidth = 0;
            hFont = CreateFontIndirect(ref lf);
            if (hFont == IntPtr.Zero)
            {
                return -1;
            }
            hOld = SelectObject(hDC, hFont);
            Win32.GetTextMetrics(hDC, out tm);
            // The widths for codes 0 to 255 are read once here. The width array uses only codes
            // from first onward, but the whole range is fetched.
            Win32.GetCharWidth(hDC, 0, 255, CharWidth);

            // Only the non-Unicode path writes a width array. maxWidth is filled only here, which
            // is why the FontBBox below uses UNICHAR_DEF_WIDTH for Unicode fonts.
            if (!first_char)
            {
                WidthObject = BeginPdfObject();
                WritePdfText(pText, "[ ", false);
                scratch = null;
                // i counts entries within a group and is reset to -1 after its eleventh entry.
                // WritePdfText therefore gets true on entries 0, 11, 22 and so on, which splits
                // the array into groups of eleven.
                for (i = 0, j = first; j < 256; i++, j++)
                {
                    scratch = string.Format("{0} ", CharWidth[j]);
                    WritePdfText(pText, scratch, i == 0);
                    if (i == 10) i = -1;
                    if (CharWidth[j] > maxWidth) maxWidth = CharWidth[j];
                }
                WritePdfText(pText, "] ", true);
                EndPdfObject();
            }
            //-----font file data
            {
                char[] unicode_name = new char[50];
                // Copies the face name without spaces, because a PDF name cannot contain a bare
                // space. j is stepped back on each space so the next kept character overwrites
                // that slot.
                for (i = 0, j = 0; i < lf.lfFaceName.Length; i++)
                {
                    char ch = lf.lfFaceName[i];
                    if (ch != ' ')
                        unicode_name[j] = ch;
                    else j--;
                    j++;
                }
                name = new string(unicode_name, 0, j);
                // Embedded Unicode fonts get the PDF subset-name form: six uppercase letters, '+',
                // then the name. The last three letters encode idx in base 25. For example, idx 30
                // gives Y=0, X=1, Z=5, so the prefix is AAAABF+.
                if (first_char && font[idx].FontFileIdx >= 0)
                {
                    scratch = "";
                    scratch = "AAA";
                    int X, Y;
                    Y = idx / 25 / 25;
                    scratch += new String((char)('A' + Y), 1);
                    X = (idx - (Y * 625)) / 25;
                    scratch += new String((char)('A' + X), 1);
                    int Z = idx - (Y * 625) - (X * 25);
                    scratch += new String((char)('A' + Z), 1);
                    scratch += '+';
                    scratch += name;
                    scratch += "Unicode";
                    name = scratch;
                }


                // Any weight above FW_REGULAR is treated as bold. The ",Bold" and ",Italic"
                // suffixes go onto the name used in every dictionary below.
                if (lf.lfWeight > FW_REGULAR)
                {
                    name += ",Bold";
                }
                if (True(lf.lfItalic))
                {
                    name += ",Italic";
                }

                {
                    int FontFileNdx = 0, ObjNbr;
                    bool compress = true;
                    int MaxRowLength = 5000;
                    int RowLength = 0;
                    string comp = "";
                    FontFileGenerated = false;
                    if (first_char && font[idx].FontFileIdx >= 0)
                    {
                        FontFileNdx = font[idx].FontFileIdx;
                        FontFileObject = FontFile[FontFileNdx].ObjNbr;
                        if (FontFileObject < 0)
                        {
                            // OpenType files are embedded from FontData as stored. Other files go
                            // through CompressFontFile first, and FontData and FontDataSize are
                            // read only after that call.
                            if (!FontFile[FontFileNdx].IsOpenType)
                                CompressFontFile(FontFileNdx);
                            FontFileSize = FontFile[FontFileNdx].FontDataSize;
                            FontFileData = FontFile[FontFileNdx].FontData;
                            FontFileGenerated = true;
                        }
                    }
                    if (FontFileGenerated)
                    {
                        // The stream bytes are produced here, before BeginPdfObject, and
                        // FlushPdfResource emits them only after the dictionary. That lets /Length
                        // be written from ResourceLen.
                        pPdf.StreamType = 2;
                        pPdf.ResourceLen = 0;
                        pPdf.indents = 8;
                        if (compress)
                        {
                            int len = 0;
                            // If deflate yields no output (len 0), compress is cleared and the hex
                            // path below runs instead.
                            byte[] dst = SsDeflate(FontFileData, FontFileSize,out len,false);
                            if (len > 0)
                            {
                                // Each compressed byte is stored as one char, with values kept in
                                // 0-255, so the resource buffer carries raw binary.
                                pPdf.pResource = new char[len];
                                for (i = 0; i < len; i++)
                                    pPdf.pResource[i] = (char)dst[i];
                                pPdf.ResourceLen = len;
                                comp = "FlateDecode";
                            }
                            else
                                compress = false;
                        }
                        // Hex fallback: each byte goes out as two hex digits, and a line break is
                        // forced every 5000 bytes. The final '>' is the ASCIIHexDecode end-of-data
                        // marker.
                        if (!compress)
                        {
                            for (i = 0; i < FontFileSize; i++)
                            {
                                if (RowLength >= MaxRowLength)
                                {
                                    FlushPdfLine(pPdf);
                                    RowLength = 0;
                                }
                                byte b = FontFileData[i];
                                PutPdfHexChar(pPdf, (char)b);
                                RowLength++;
                            }
                            WritePdfText(pPdf, ">", true);
                            comp = "ASCIIHexDecode";
                        }

                        pPdf.StreamType = 0;
                        pPdf.indents = 0;
                        ObjNbr = BeginPdfObject();
                        FontFileObject = ObjNbr;
                        FontFile[FontFileNdx].ObjNbr = ObjNbr;
                        WritePdfText(pPdf, "<<", false);
                        // /Length1 is the uncompressed font program size that FontFile2 streams
                        // must declare. /Length is the encoded stream size.
                        scratch = string.Format("/Filter /{0} /Length {1} /Length1 {2}", comp, pPdf.ResourceLen, FontFileSize);
                        WritePdfText(pPdf, scratch, false);
                        WritePdfText(pPdf, ">>", true);
                        WritePdfTextCrLf(pPdf, "stream", true);
                        pPdf.indents = 0;
                        // Encryption runs after BeginPdfObject because PDF object encryption is
                        // keyed by the object number (ObjNbr, generation 0). It runs before
                        // FlushPdfResource so that the encrypted bytes are what gets written.
                        if (encrypt && pPdf.ResourceLen > 0)
                        {
                            enc.EncryptString(pPdf.pResource, pPdf.ResourceLen, (uint)ObjNbr, 0);
                        }
                        FlushPdfResource(pPdf);
                        WritePdfText(pPdf, "endstream", true);
                        EndPdfObject();

                    }
                }
                FontDescriptor = BeginPdfObject();
                WritePdfText(pText, "<<", true);
                pText.indents += 2;
                WritePdfText(pText, "/Type/FontDescriptor", true);
                WritePdfText(pText, "/FontName/", false);
                WritePdfText(pText, name, true);
                // PDF descriptors use a negative Descent, hence the sign flip. CapHeight is
                // estimated as two thirds of the ascent, so an ascent of 900 gives 900 - 300 =
                // 600.
                scratch = string.Format("/Ascent {0}/CapHeight {1}/Descent {2}",
                    tm.tmAscent,
                    tm.tmAscent - tm.tmAscent / 3,  //CapHeight 1/3 of Ascent generally
                    -tm.tmDescent);
                WritePdfText(pText, scratch, true);
                int flags=0;


                // PDF requires exactly one of the symbolic and nonsymbolic flags. Fixed pitch is
                // tested in the low nibble of tmPitchAndFamily and script family in the high
                // nibble.
                if (lf.lfCharSet == SYMBOL_FONTSET)
                    flags |= PDF_SYMBOLIC; else flags |= PDF_NONSYMBOLIC;
                if (True(tm.tmItalic))
                    flags |= PDF_ITALIC;
                if (((tm.tmPitchAndFamily & 0x0F) == FIXED_PITCH))
                    flags |= PDF_FIXED;
                if (((tm.tmPitchAndFamily & 0xF0) == FF_SCRIPT))
                    flags |= PDF_SCRIPT;
                scratch = string.Format("/Flags {0}", flags);
                WritePdfText(pText, scratch, true);
                {
                    
                    scratch = "/FontBBox [{0} {1} {2} {3}]";
                    scratch = first_char ? string.Format(scratch, 0, -tm.tmDescent, UNICHAR_DEF_WIDTH, tm.tmAscent) :
                        string.Format(scratch, 0, -tm.tmDescent, maxWidth, tm.tmAscent);
                }
                
                WritePdfText(pText, scratch, true);
                scratch = "/ItalicAngle {0}/StemV {1}";
                scratch = string.Format(scratch, True(tm.tmItalic) ? -10 : 0, 0);
                WritePdfText(pText, scratch, true);
                // FontFile2 is cited only when a font file object exists. For non-Unicode fonts
                // FontFileObject stays 0, so no program is referenced.
                if (FontFileObject > 0)
                {
                    scratch = string.Format("/FontFile2 {0} 0 R", FontFileObject);
                    WritePdfText(pText, scratch, true);
                }
                pText.indents -= 2;
                WritePdfText(pText, ">>", true);
                EndPdfObject();
                if (first_char)
                {
                    // Unicode fonts get a CIDFontType2 with an Identity CIDToGIDMap, so each
                    // two-byte code in the text is used directly as a glyph index in the embedded
                    // font.
                    CIDFontObject = BeginPdfObject();
                    WritePdfText(pText, "<<", true);
                    pText.indents += 2;
                    scratch = "/Type/Font/Subtype/CIDFontType2";
                    scratch += "/BaseFont/";
                    scratch += name;
                    scratch += "/CIDToGIDMap/Identity";
                    WritePdfText(pText, scratch, true);
                    scratch = "/CIDSystemInfo <</Registry (Adobe) /Ordering (Identity) /Supplement 0>> ";
                    WritePdfText(pText, scratch, true);
                    scratch = string.Format("/FontDescriptor {0} 0 R", FontDescriptor);
                    WritePdfText(pText, scratch, true);
                    pText.indents -= 2;
                    WritePdfText(pText, ">>", true);
                    EndPdfObject();
                }
                
            }
            {
                FontObject = BeginPdfObject();
                WritePdfText(pText, "<<", true);
                pText.indents += 2;
                scratch = "/Type/Font/Subtype/";
                if (first_char)
                {
                    scratch += "Type0";
                }
                else if (True( (tm.tmPitchAndFamily&15) & 4))   //also checked for TrueType
                {
                    scratch += "TrueType";
                }
                else
                {
                    scratch += "Type1";
                }
                scratch += "/BaseFont/";
                scratch += name;

                scratch += "/Encoding";
                // Identity-H pairs with the Type0 and CID objects above. Other fonts use
                // WinAnsiEncoding, with the widths indexed from FirstChar.
                scratch += first_char ? "/Identity-H" : "/WinAnsiEncoding";
                WritePdfText(pText, scratch, true);
                if (first_char)
                {
                    scratch = string.Format("/DescendantFonts [{0} 0 R]", CIDFontObject);
                    WritePdfText(pText, scratch, true);
                }
                else
                {
                    scratch = string.Format("/FirstChar {0}/LastChar {1}", first, last);
                    WritePdfText(pText, scratch, true);
                    scratch = string.Format("/Widths {0} 0 R", WidthObject);
                    WritePdfText(pText, scratch, true);
                    scratch = string.Format("/FontDescriptor {0} 0 R", FontDescriptor);
                    WritePdfText(pText, scratch, true);
                }
                pText.indents -= 2;
                WritePdfText(pText, ">>", true);
                EndPdfObject();
            }
            //Cleanup
            {
                // The original font is selected back into hDC before hFont is deleted, because GDI
                // will not delete a font that is still selected.
                SelectObject(hDC, hOld);
                DeleteObject(hFont);
                ret = FontObject;
            }
            return ret;
        }
        /// <summary>
        /// Scans the sfnt table directory at the start of FontData for a table tag, compared
        /// case-insensitively. It returns that table's byte offset and sets size to its length, or
        /// returns 0 with size 0 when the tag is absent. The ClsOffset and ClsTableDir constructors
        /// advance ptr, so each directory entry is read in sequence. FixShort and FixLong convert
        /// the big-endian font fields.
        /// </summary>
        private int GetFontTablePtr(byte[] FontData,string name,out int size)
        {
            int i, tables, ptr=0;
            int len,offset;
            size = 0;
            pc.ClsOffset pOffset = new pc.ClsOffset(FontData,ref ptr);
            tables =FixShort(pOffset.NumTables);
            for (i = 0; i < tables; i++)
            {
                pc.ClsTableDir dir = new pc.ClsTableDir(FontData,ref ptr); 
                offset = FixLong(dir.offset);
                len = FixLong(dir.length);
                if (string.Compare(dir.type, name, true)==0)
                {
                    size = len;
                    return offset;
                }
            }
            return 0;
        }
        /// <summary>
        /// Appends glyph to the used-glyph list of FontFile idx unless it is already present, using
        /// a linear search. Capacity grows by 100 whenever one slot is left, and one extra element
        /// is allocated beyond MaxGlyphs. The method always returns true, including for duplicates.
        /// </summary>
        internal bool AddToGlyphTable(int idx, ushort glyph)
        {
            int i;
            int cur = FontFile[idx].TotalGlyphs;
            for (i = 0; i < cur; i++)
                if (FontFile[idx].glyph[i] == glyph) break;
            if (i < cur) return true;
            if (cur + 1 >= FontFile[idx].MaxGlyphs)
            {
                int new_size = FontFile[idx].TotalGlyphs + 100;
                if (FontFile[idx].glyph == null)
                    FontFile[idx].glyph = new ushort[new_size+1];
                else FontFile[idx].glyph = ReAlloc(FontFile[idx].glyph, new_size+1);
                FontFile[idx].MaxGlyphs = new_size;
            }
            FontFile[idx].glyph[cur] = glyph;
            FontFile[idx].TotalGlyphs ++;
            return true;
        }
        /// <summary>
        /// Adds the components of every composite glyph in the used list, so the reduced font keeps
        /// the outlines those glyphs reference. pGlyphOff holds glyph offsets relative to the glyf
        /// table, with entry g+1 marking the end of glyph g. TotalGlyphs is re-read on each pass,
        /// so components appended during the loop are scanned too, and nested composites are
        /// followed. If the font has no glyf table, the list is left unchanged.
        /// </summary>
        internal bool UpdateInUseGlyphTable(int idx,int[] pGlyphOff, int GlyphCount)
        {
            byte[] FontData = FontFile[idx].FontData;
            int i, k, offset;
            int glyf;
            ushort num, glyph;
            pc.ClsGlyph pGlyph;
            pc.ClsCompoundGlyph pCompound;
            short ncontours;
            int FontDataSize;
            int ARG_1_AND_2_ARE_WORDS = 0x0001;
            int WE_HAVE_A_SCALE = 0x0008;
            int MORE_COMPONENTS = 0x0020;
            int WE_HAVE_AN_X_AND_Y_SCALE = 0x0040;
            int WE_HAVE_A_TWO_BY_TWO = 0x0080;

            glyf = GetFontTablePtr(FontData, "glyf",out FontDataSize);
            if (glyf == 0)
                return true;


            for (i = 0; i < FontFile[idx].TotalGlyphs; i++)
            {

                glyph = FontFile[idx].glyph[i];
                offset = pGlyphOff[glyph];
                FontDataSize = pGlyphOff[glyph + 1] - offset;
                offset += glyf;
                pGlyph = new pc.ClsGlyph(FontData,ref offset);
                ncontours = FixShort(pGlyph.NumContours);
                // A non-negative contour count means a simple glyph, which has no components.
                if (ncontours >= 0)
                    continue;
                k = offset;
                // Each component record begins with flags and a glyph index, read by
                // ClsCompoundGlyph. The argument and transform fields after them are skipped by
                // size. A component index at or beyond GlyphCount ends the scan of that glyph.
                while (k - glyf < pGlyphOff[glyph + 1])
                {
                    pCompound = new pc.ClsCompoundGlyph(FontData,ref k);
                    num = FixShort(pCompound.GlyphIdx);
                    if (num >= GlyphCount)
                    {
                        break;
                    }
                    AddToGlyphTable(idx,num);
                    ushort flags = FixShort(pCompound.flags);
                    if (False(flags & MORE_COMPONENTS))
                        break;
                    // Arguments take 4 bytes when they are words and 2 when they are bytes. A
                    // transform adds 8 bytes for a 2x2 matrix, 4 for separate x and y scales, or 2
                    // for one scale.
                    if (True(flags & ARG_1_AND_2_ARE_WORDS))
                        k += 4;
                    else k += 2;
                    if (True(flags & WE_HAVE_A_TWO_BY_TWO))
                        k += 8;
                    else if (True(flags & WE_HAVE_AN_X_AND_Y_SCALE))
                        k += 4;
                    else if (True(flags & WE_HAVE_A_SCALE))
                        k += 2;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds a new sfnt containing only the eight listed tables, with glyf and loca rebuilt to
        /// hold only the glyphs in the used list. The result is returned along with its byte size
        /// in pFontDataSize. Every table is padded to a 4-byte boundary and has its directory entry
        /// patched in after its data is placed. The method relies on the last entry of the glyph
        /// list being the highest glyph index in use.
        /// </summary>
        byte[] GenerateCompressedFontData(int idx, int[] pOffset, int GlyphCount,out int pFontDataSize)
        {
            byte[] ret = null;
            string[] tTags = new string[50];
            int size,cur,len2;
            int cur2 = 0;
            int NumTables = 0;
            int NewSize = 0;
            int i, j;
            int reserved;
            pc.ClsOffset pNewFontOff;
            pc.ClsTableDir[] pTableDir;
            int iPatTableDirSize, ii;
            int[] glyphs = null;
            int glyphOffsetsSize = 0;
            pFontDataSize = 0;

            // glyf must come before loca in this list, because the loca branch reads the glyphs
            // offsets and glyphOffsetsSize that the glyf branch fills in.
            tTags[NumTables++] = "head";
            tTags[NumTables++] = "hhea";
            tTags[NumTables++] = "maxp";
            tTags[NumTables++] = "cvt ";
            tTags[NumTables++] = "prep";
            tTags[NumTables++] = "glyf";
            tTags[NumTables++] = "hmtx";
            tTags[NumTables++] = "loca";

            // cur is the write position for table data. Data starts after the offset table and one
            // directory entry per table, and those slots are filled as each table is finished.
            cur = pc.ClsOffset.SizeOf() + NumTables * pc.ClsTableDir.SizeOf();
            ret = new byte[cur];

            cur2 = 0;
            reserved = pc.ClsOffset.SizeOf();


            pNewFontOff = new pc.ClsOffset(null, ref reserved);
            pNewFontOff.ScalerType = FixLong( 0x00010000u);
            pNewFontOff.NumTables = FixShort( (ushort)NumTables);
            // The binary-search header fields follow the sfnt rules. For 8 tables, j ends at 3,
            // searchRange is 8*16 = 128, entrySelector is 3 and rangeShift is 8*16 - 128 = 0.
            i = NumTables;
            for (j = 0; i >= 2; j++)
                i = i>> 1;
            size = (1 << j) * 16;
            pNewFontOff.SearchRange = FixShort((ushort)size);
            pNewFontOff.EntrySelector = FixShort((ushort)j);
            pNewFontOff.RangeShift = FixShort((ushort)(NumTables * 16 - size));
            pNewFontOff.Save(ret,ref cur2);

            pTableDir = new pc.ClsTableDir[NumTables];


            for (ii = 0; ii < NumTables; ii++)
            {
                if (string.Compare(tTags[ii] ,"glyf",true)==0)
                {
                    NewSize = 0;

                    // The first pass only sizes the table. Each glyph's length is rounded up to
                    // even, matching the padding byte the copy loop adds, so the buffer can hold
                    // every copied glyph.
                    for (i = 0; i < FontFile[idx].TotalGlyphs; i++)
                    {
                        int glyph = FontFile[idx].glyph[i];
                        len2 = pOffset[glyph + 1] - pOffset[glyph];
                        NewSize += len2;
                        if(True( len2 & 1))
                            NewSize++;
                    }
                    size = (NewSize + 3) / 4 * 4;// align on dword boundary
                    ret = ReAlloc(ret, cur + size);


                    // glyphs is indexed by glyph id up to the highest kept id plus one. Ids that
                    // are not kept start at -1 and are filled in below.
                    glyphOffsetsSize = FontFile[idx].glyph[FontFile[idx].TotalGlyphs - 1] + 1;
                    glyphs = new int[glyphOffsetsSize + 1];
                    for (i = 0; i < glyphOffsetsSize; i++)
                        glyphs[i] = -1;

                    int len;
                    int glyf = GetFontTablePtr(FontFile[idx].FontData,tTags[ii] ,out len);
                    cur2 = 0;
                    for (i = 0; i < FontFile[idx].TotalGlyphs; i++)
                    {
                        int glyph = FontFile[idx].glyph[i];
                        int src = pOffset[glyph];
                        len = pOffset[glyph+1] - pOffset[glyph];

                        CopyArray(FontFile[idx].FontData, glyf + src, ret, cur + cur2, len);
                        glyphs[glyph] = cur2;
                        cur2 += len;
                        // Each glyph is padded to an even length, because the offsets later
                        // written to loca are expected at even positions.
                        if (True (cur2 & 1))
                        {
                            ret[cur + cur2] = 0;
                            cur2++;
                        }
                        glyphs[glyph + 1] = cur2;
                    }
                    // Each unused id inherits the previous offset, which gives it zero length. For
                    // example, if glyphs 0 and 3 are kept with lengths 10 and 7, the offsets
                    // become 0, 10, 10, 10, 18, so glyphs 1 and 2 are empty.
                    for (i = 1; i <= glyphOffsetsSize; i++)
                    {
                        if (glyphs[i] < 0)
                            glyphs[i] = glyphs[i - 1];
                    }
                }
                else if (string.Compare(tTags[ii], "loca", true)==0)
                {
                    // loca is written in the long format, as one 32-bit offset per id plus a final
                    // end offset. The head patch below sets the matching format.
                    NewSize = (glyphOffsetsSize + 1) * 4;
                    size = (NewSize + 3) / 4 * 4;// align on dword boundary
                    ret = ReAlloc(ret, cur + size);
                    int new_ptr = cur;
                    for (i = 0; i <= glyphOffsetsSize; i++)
                    {
                        uint uindex = (uint)(FixLong(glyphs[i]));
                        pc.SaveUint(uindex,ret,ref new_ptr);
                    }
                }
                else
                {
                    int size2;
                    int offset2 = GetFontTablePtr(FontFile[idx].FontData,tTags[ii] ,out size2);
                    NewSize = size2;
                    size = (NewSize + 3) / 4 * 4;// align on dword boundary
                    ret = ReAlloc(ret, cur + size);
                    CopyArray(FontFile[idx].FontData, offset2, ret, cur, size2);
                    // Offset 4 of maxp is numGlyphs, which is set to the highest kept id plus one
                    // so that it matches the loca entries.
                    if (string.Compare(tTags[ii], "maxp", true) == 0)
                    {
                        i = 4;
                        GlyphCount = FontFile[idx].glyph[FontFile[idx].TotalGlyphs - 1] + 1;
                        ushort usize = FixShort((ushort)GlyphCount);
                        i += cur;
                        pc.SaveUshort(usize,ret,ref i);
                        
                    }
                    else if (string.Compare(tTags[ii],"head",true)==0)
                    {
                        // Offset 50 of head is indexToLocFormat. The value 1 declares the 32-bit
                        // loca offsets written above.
                        i = 50;
                        ushort usize = FixShort( (ushort)1);
                        i += cur;
                        pc.SaveUshort(usize,ret,ref i);
                    }
                }

                pTableDir[ii] = new pc.ClsTableDir(null,ref reserved);
                pTableDir[ii].type = tTags[ii];
                // The padding bytes are zeroed, because the checksum below is taken over the
                // padded size while the directory records the unpadded length.
                if (size > NewSize)
                {
                    for (i = NewSize; i < size; i++)
                        ret[cur + i] = 0;
                }
                pTableDir[ii].offset = FixLong(cur);
                pTableDir[ii].length = FixLong(NewSize);
                pTableDir[ii].CheckSum = FixLong(TableCheckSum(ret, cur, size));
                // The directory entry for table ii is written to its fixed slot after the offset
                // table, so the entries stay in tTags order.
                iPatTableDirSize = pc.ClsOffset.SizeOf() + ii * pc.ClsTableDir.SizeOf();
                pTableDir[ii].Save(ret,ref iPatTableDirSize);
                cur += size;
            }
            pFontDataSize = cur;
            return ret;
        }

        /// <summary>
        /// Handles an EMF BitBlt record. pData points past the 8-byte record header, so offsets in
        /// the record, which count from the record start, are reduced by HeaderSize. Both the
        /// bitmap header range and the bits range are checked against DataSize before any pointer
        /// is formed. BitBlt has no separate source extent, so the destination size is also passed
        /// as the source size.
        /// </summary>
        internal bool DoBitBlt(System.Drawing.Imaging.EmfPlusRecordType type, int flags, int DataSize, IntPtr pData)
        {
            pc.ClsPdfOut pText = pPdf;
            int HeaderSize = 8;
            uint offset;
            IntPtr BitmapInfo, BitmapBits;
            pc.StrBitBlt bb;
            byte[] pdata;
            bb = new pc.StrBitBlt();
            bb =   (pc.StrBitBlt) Marshal.PtrToStructure(pData,typeof(pc.StrBitBlt));
            if (!RecordRangeFits(DataSize, HeaderSize, bb.offBmiSrc, (uint)Marshal.SizeOf(typeof(COp.BITMAPINFOHEADER))) ||
                !RecordRangeFits(DataSize, HeaderSize, bb.offBitsSrc, bb.cbBitsSrc))
                return false;
            offset = bb.offBmiSrc - (uint)HeaderSize;
            BitmapInfo = (IntPtr)((long)pData + offset);
            offset = bb.offBitsSrc - (uint)HeaderSize;
            BitmapBits = (IntPtr)((long)pData + offset);
            pdata = new byte[bb.cbBitsSrc];

            // offset still holds the bits offset from the line above, so this copies the pixel
            // data into a managed array alongside the raw pointers.
            Marshal.Copy((IntPtr) ( (long)pData+offset),pdata,0,(int)bb.cbBitsSrc);

            bool ret = WriteImage(bb.xSrc, bb.ySrc, bb.cxDest, bb.cyDest, bb.xDest, bb.yDest, bb.cxDest, bb.cyDest, BitmapInfo, BitmapBits,pdata, (int)bb.dwRop, (int)bb.iUsageSrc);

            return ret;
        }
        /// <summary>
        /// Same flow as DoBitBlt for a StretchDIBits record, except that the record's own source
        /// extent is passed, so WriteImage can scale source to destination.
        /// </summary>
        internal bool DoStretchDiBits(int DataSize, IntPtr pData)
        {
            pc.ClsPdfOut pText = pPdf;
            int HeaderSize = 8;
            uint offset;
            IntPtr BitmapInfo, BitmapBits;
            pc.StrStretchDiBits bb;
            byte[] pdata;
            bb = new pc.StrStretchDiBits();
            bb = (pc.StrStretchDiBits)Marshal.PtrToStructure(pData, typeof(pc.StrStretchDiBits));
            if (!RecordRangeFits(DataSize, HeaderSize, bb.offBmiSrc, (uint)Marshal.SizeOf(typeof(COp.BITMAPINFOHEADER))) ||
                !RecordRangeFits(DataSize, HeaderSize, bb.offBitsSrc, bb.cbBitsSrc))
                return false;
            offset = bb.offBmiSrc - (uint)HeaderSize;
            BitmapInfo = (IntPtr)((long)pData + offset);
            offset = bb.offBitsSrc - (uint)HeaderSize;
            BitmapBits = (IntPtr)((long)pData + offset);
            pdata = new byte[bb.cbBitsSrc];

            Marshal.Copy((IntPtr)((long)pData + offset), pdata, 0, (int)bb.cbBitsSrc);

            bool ret = WriteImage(bb.xSrc, bb.ySrc, bb.cxSrc, bb.cySrc, 
                bb.xDest, bb.yDest, bb.cxDest, bb.cyDest, BitmapInfo, BitmapBits, pdata, (int)bb.dwRop, (int)bb.iUsageSrc);
            return ret;
        }
        /// <summary>
        /// Same flow for a StretchBlt record, passing separate source and destination extents.
        /// </summary>
        internal bool DoStretchBlt(int DataSize, IntPtr pData)
        {
            pc.ClsPdfOut pText = pPdf;
            int HeaderSize = 8;
            uint offset;
            IntPtr BitmapInfo, BitmapBits;
            pc.StrStretchBlt bb;
            byte[] pdata;

            bb = new pc.StrStretchBlt();
            bb = (pc.StrStretchBlt)Marshal.PtrToStructure(pData, typeof(pc.StrStretchBlt));
            if (!RecordRangeFits(DataSize, HeaderSize, bb.offBmiSrc, (uint)Marshal.SizeOf(typeof(COp.BITMAPINFOHEADER))) ||
                !RecordRangeFits(DataSize, HeaderSize, bb.offBitsSrc, bb.cbBitsSrc))
                return false;
            offset = bb.offBmiSrc - (uint)HeaderSize;
            BitmapInfo = (IntPtr)((long)pData + offset);
            offset = bb.offBitsSrc - (uint)HeaderSize;
            BitmapBits = (IntPtr)((long)pData + offset);
            pdata = new byte[bb.cbBitsSrc];

            Marshal.Copy((IntPtr)((long)pData + offset), pdata, 0, (int)bb.cbBitsSrc);

            bool ret = WriteImage(bb.xSrc, bb.ySrc, bb.cxSrc, bb.cySrc, 
                bb.xDest, bb.yDest, bb.cxDest, bb.cyDest, BitmapInfo, BitmapBits, pdata, (int)bb.dwRop, (int)bb.iUsageSrc);
            return ret;
        }

        /// <summary>
        /// Checks that count bytes starting at a record offset lie inside the DataSize bytes that
        /// follow the header. The sums use long so that large uint values cannot wrap. Offsets that
        /// fall inside the header, or a negative DataSize, are rejected. For example, with offset
        /// 80, count 100 and DataSize 172, the data starts at 72 and 72 + 100 = 172, which fits.
        /// </summary>
        private static bool RecordRangeFits(int DataSize, int HeaderSize, uint recordOffset, uint count)
        {
            if (DataSize < 0 || recordOffset < (uint)HeaderSize)
                return false;
            long start = (long)recordOffset - HeaderSize;
            return start + (long)count <= (long)DataSize;
        }

        /// <summary>
        /// Plays a record GDI cannot map directly into the metafile DC, then captures the area at
        /// DestX, DestY, sized DestWidth by DestHeight, as a 24-bit bitmap and writes it as an
        /// image. The method always returns true, whether or not the capture succeeded. A zero
        /// width or height makes the Bitmap constructor throw.
        /// </summary>
        unsafe internal bool PlayAndWriteImage(System.Drawing.Imaging.EmfPlusRecordType type, int flags, int DataSize, IntPtr pData, int DestX, int DestY, int DestWidth, int DestHeight)
        {
            byte[] a=null;
            IntPtr hdcSrc=(IntPtr)0, hdcScreen=(IntPtr)0,bmp=(IntPtr)0;
            IntPtr Ptr_bmiSrc = (IntPtr)0, Ptr_bits = (IntPtr)0;
            COp.BITMAPINFOHEADER bih;
            byte[] Buff = null;
            int BufSize, i;
            System.Drawing.Bitmap bitmap;
            System.Drawing.Graphics  g;


            if (pData != IntPtr.Zero)
            {
                // The record bytes are copied into a managed array because PlayRecord takes them
                // that way. With a null pData, a stays null.
                a = new byte[DataSize];
                Marshal.Copy(pData, a, 0, DataSize);
            }
            Win32.PlayRecord(hMetaDC, type, flags, DataSize, a);
            played = true;
            if (False(hMetaDC))
                hMetaDC = GetMetaDC();



            bitmap = new System.Drawing.Bitmap(DestWidth, DestHeight);
            g = System.Drawing.Graphics.FromImage(bitmap);
            hdcSrc = g.GetHdc();

            // The rendered metafile area is copied from hMetaDC into a fresh bitmap of the
            // destination size, starting at its origin.
            COp.Win32.BitBlt(hdcSrc,0, 0, DestWidth, DestHeight,
                           hMetaDC, DestX, DestY, SRCCOPY);

            g.ReleaseHdc(hdcSrc);
            g.Dispose();

            bmp = bitmap.GetHbitmap();

            bitmap.Dispose();

            hdcScreen = COp.Win32.GetDC((IntPtr)0);

            bih = new COp.BITMAPINFOHEADER();
            bih.biSize = (uint) Marshal.SizeOf(bih);
            bih.biPlanes = 1;
            bih.biBitCount = 24;
            bih.biCompression = 0;
            bih.biSizeImage = 0;
            bih.biXPelsPerMeter = 0;
            bih.biYPelsPerMeter = 0;
            bih.biClrUsed = 0;
            bih.biClrImportant = 0;
            bih.biWidth = DestWidth;
            bih.biHeight = DestHeight;


            // The first GetDIBits call, with a null buffer, fills in bih, including biSizeImage.
            // The second call reads the pixels into a buffer of that size. A positive biHeight
            // gives bottom-up rows.
            if (!False(COp.Win32.GetDIBits(hdcScreen,bmp,0,(uint)DestHeight,null, ref bih, 0)))
            {
                BufSize = (int)bih.biSizeImage;

                Buff = new byte[BufSize+1];
                if (!False(COp.Win32.GetDIBits(hdcScreen, bmp, 0, (uint)DestHeight, Buff, ref bih, 0)))
                {
                    // WriteImage takes unmanaged pointers for the header and bits, so both are
                    // copied into CoTaskMem blocks. The blocks are freed right after the call
                    // returns.
                    Ptr_bmiSrc = Marshal.AllocCoTaskMem((int) bih.biSize);
                    Ptr_bits  = Marshal.AllocCoTaskMem((int)BufSize);
                    Marshal.StructureToPtr(bih,Ptr_bmiSrc,true);
                    for (i = 0; i < BufSize; i++)
                        Marshal.WriteByte(Ptr_bits, i, Buff[i]);
                    WriteImage(0, 0, DestWidth, DestHeight, DestX, DestY, DestWidth, DestHeight, Ptr_bmiSrc, Ptr_bits, Buff, SRCCOPY, 0);
                    Marshal.FreeCoTaskMem(Ptr_bmiSrc);
                    Marshal.FreeCoTaskMem(Ptr_bits);
                }
            }

            // The HBITMAP from GetHbitmap and the screen DC are released here on every path,
            // including when GetDIBits fails.
            if (bmp != IntPtr.Zero)
                COp.Win32.DeleteObject(bmp);
            if (hdcScreen != IntPtr.Zero)
                COp.Win32.ReleaseDC((IntPtr)0, hdcScreen);



            return true;
        }
    }
            
}
