/*
 * Writes a PDF as lines of text. PutPdfChar appends characters to the line buffer pdf.text, and
 * FlushPdfLine ends the line and routes it by pdf.StreamType: to the content buffer (1), the
 * resource buffer (2) or PdfOut. PdfOut writes to the open file, or to the in-memory pdf.buf when
 * e.PropDoCaching is set. PdfNewDoc must run first to pick that destination and write the header.
 * The object, dictionary and value helpers build on WritePdfText, track indentation in
 * pdf.indents, record each object's start offset from pdf.BufIndex, and can encrypt string values
 * through enc.
 */
using System;
using System.IO;

namespace CalvoTia.PD
{
    class CPdo : COp
    {
        //pdo; stream output of PDF file

        // constructor
        internal CPdo(Pdn Pdn) : base(Pdn)
        {
        }

        #region Methods

        //p.1040
        internal bool PdfNewDoc()
        {
            pc.ClsPdfOut pPdf = e.pPdf;
            // The second header line is '%' followed by four chars above 127, each written as one
            // byte.
            string stmp = "%" + (char)226 + (char)227 + (char)207 + (char)211;

            // An existing output file is deleted first because FileMode.CreateNew fails on it; if
            // opening still fails, output switches to the memory buffer.
            if (!e.PropDoCaching)
            {
                if (File.Exists(e.OutFile))   File.Delete(e.OutFile);

                try
                {
                    System.IO.FileStream FStream = new System.IO.FileStream(e.OutFile, FileMode.CreateNew);
                    pPdf.oFile = new BinaryWriter(FStream);
                }
                catch (Exception)
                {
                    e.PropDoCaching = true;
                }
            }

            if (e.PropDoCaching)
            {
                // In caching mode the buffer starts at UNICHAR_DEF_WIDTH chars and grows in
                // PdfOut.
                pPdf.BufLen = UNICHAR_DEF_WIDTH;
                pPdf.buf = new char[pPdf.BufLen];
            }

            // BufIndex counts every byte emitted in either mode, and object offsets are read from
            // it, so it starts at zero before the header.
            pPdf.BufIndex = 0;

            WritePdfText(pPdf, "%PDF-1.4", true);
            WritePdfText(pPdf, stmp, true);

            // With the binary hint set, one more line of MAX_EXT_FONTS chars is written, cycling
            // through 128 to 255.
            if (True(e.PropBinaryHint))
            {
                stmp = "";
                for (int id = 0; id < MAX_EXT_FONTS; ++id)
                {
                    stmp = stmp + (char)(128 + id % 128);
                }
                WritePdfText(pPdf, stmp, true);
            }
            return true;
        }


        //p.1098
        internal int BeginPdfObject()
        {
            // -1 asks for a newly numbered object.
            return BeginPdfObject2(-1);
        }


        //p.1098; 
        internal int BeginPdfObject2(int obj)
        {
            string stmp;
            pc.ClsPdfOut pPdf = e.pPdf;

            if (obj < 0) // flags non-pre allocated object
            {
                // A new object is numbered TotalObjects + 1; zero-based slot obj holds its offset.
                obj = pPdf.TotalObjects;

                // The offset table grows by a quarter, or to TotalObjects + 50 when that is not
                // enough. Example: MaxObjects 0 becomes 50; MaxObjects 100 with TotalObjects 99
                // becomes 125.
                if (pPdf.TotalObjects + 1 >= pPdf.MaxObjects)
                {
                    pPdf.MaxObjects = pPdf.MaxObjects * 5 / 4;
                    if (pPdf.MaxObjects <= pPdf.TotalObjects + 1)
                        pPdf.MaxObjects = pPdf.TotalObjects + 50;
                    if (pPdf.pObjectLoc == null) pPdf.pObjectLoc = new int[pPdf.MaxObjects];
                    else pPdf.pObjectLoc = ReAlloc(pPdf.pObjectLoc, pPdf.MaxObjects);
                }
                pPdf.pObjectLoc[obj] = pPdf.BufIndex;
                pPdf.TotalObjects++; // assume that the override object has been allocated
            }
            else // using PreAllocated object
            {
                // Pre-allocated numbers arrive 1-based, while the offset table is 0-based.
                obj--;
                pPdf.pObjectLoc[obj] = pPdf.BufIndex;
            }
            // Generation is always 0; the body is indented two more spaces until EndPdfObject.
            stmp = string.Format("{0} 0 obj", obj + 1);
            WritePdfText(pPdf, stmp, true);
            pPdf.indents = pPdf.indents + 2;

            //    object entries
            //    dictionary entries
            //    stream
            return obj + 1;
        }

        internal int EndPdfObject()
        {
            pc.ClsPdfOut pPdf = e.pPdf;
            // Pending text is flushed so "endobj" starts its own line; the return value is the
            // object count, not this object's number.
            FlushPdfLine(pPdf);

            pPdf.indents = pPdf.indents - 2;

            WritePdfText(pPdf, "endobj", true);
            return (pPdf.TotalObjects);
        }

        internal bool BeginPdfDict()
        {
            //p.1101, 1104
            pc.ClsPdfOut pPdf = e.pPdf;
            WritePdfText(pPdf, "<<", true);
            // Entries are indented two more spaces until EndPdfDict.
            pPdf.indents = pPdf.indents + 2;
            return true;
        }

        internal bool EndPdfDict()
        {
            //p.1101, 1104
            pc.ClsPdfOut pPdf = e.pPdf;
            // Pending entry text is flushed first so ">>" lands on its own line at the outer
            // indentation.
            FlushPdfLine(pPdf);
            pPdf.indents = pPdf.indents - 2;
            WritePdfText(pPdf, ">>", true);
            return true;
        }


        internal bool WritePdfDictU(string name, string pValW,  //0913
                                     int val, bool DoEncrypt,  int obj) //0913
        { //Prefix with UniCode(0xFEFF)
            char[] pValU;
            int i;
            int ln = 0;

            // A char above 255 would lose its high bits in PdfOut, so such values are sent as
            // 16-bit code units behind a 0xFEFF mark, which WritePdfDict2 writes as hex.
            bool HasUNI = false;
            ln = pValW.Length;
            for (i = 0; i < ln; i++)
                if (pValW[i] > 255)
                    HasUNI = true;

            if (HasUNI)
            {
                // One slot longer than the value, to hold the 0xFEFF mark.
                pValU = new char[ln + 1];
                pValU[0] = (char)0xFEFF;
                for (i = 0; i < ln; i++)
                {
                    pValU[i + 1] = (char)pValW[i];
                }

                WritePdfDict2(name, new string(pValU), val, DoEncrypt, obj, true);
            }
            else
            {    //0913 
                WritePdfDict(name, pValW, val, DoEncrypt, obj);
            }
            return true;
        }

        internal bool WritePdfDict(string name, string pVal, //0913
                                    int val, bool DoEncrypt, int obj)
        {
            return (WritePdfDict2(name, pVal, val, DoEncrypt, obj, false));
        }

        //0910
        internal bool WritePdfDict2(string name, //0913
                                    string pVal,
                                    int val,
                                    bool DoEncrypt,
                                    int obj,
                                    bool IsUnicode)
        {
            string buf;
            pc.ClsPdfOut pdf = e.pPdf;

            //p.291
            WritePdfText(pdf, "/", false);
            WritePdfText(pdf, name, false);
            // With document encryption off, no value is encrypted whatever the caller asks.
            if (!e.encrypt)  DoEncrypt = false;

            // A null pVal marks a numeric entry, and val is written instead.
            int StrLen = (null != pVal) ? (int)pVal.Length : 0;

            {
                int len;
                byte[] tmp;
                int i;

                if (null != pVal)
                {
                    // Encrypted values always go out as hex strings, so no escaping is needed; obj
                    // keys the encryption together with generation 0, matching the "N 0 obj" line
                    // from BeginPdfObject2.
                    if (DoEncrypt)
                    {
                        len = pVal.Length;
                        if (IsUnicode)
                        {
                            // Each code unit becomes two bytes, high byte first: 'A' gives 00 41.
                            tmp = new byte[len * 2];
                            for (i = 0; i < StrLen; i++)
                            {
                                tmp[2 * i] = (byte)((pVal[i] >> 8));
                                tmp[2 * i + 1] = (byte)(pVal[i] & 0xff);
                            }
                            len = len * 2;
                        }
                        else
                        {
                            tmp = new byte[len];
                            for (i = 0; i < len; i++)
                                tmp[i] = (byte)pVal[i];
                        }

                        enc.EncryptString(tmp, len, (UInt32)obj, 0);
                        WritePdfHexString(tmp, len);
                    }
                    else
                    {
                        if (IsUnicode)
                        {
                            len = StrLen * 2;
                            tmp = new byte[len];
                            for (i = 0; i < StrLen; i++)
                            {
                                tmp[2 * i] = (byte)((pVal[i] >> 8));
                                tmp[2 * i + 1] = (byte)(pVal[i] & 0xff);
                            }
                            WritePdfHexString(tmp, len);
                        }
                        else
                        {
                            WritePdfText(pdf, "(", false);
                            // Plain literals have backslashes and parentheses escaped.
                            WritePdfText(pdf, pVal.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"), false);
                            WritePdfText(pdf, ")", false);
                        }
                    }
                }
                else
                {
                    // Numeric value: a space, then val in decimal.
                    WritePdfText(pdf, " ", false);
                    {
                        buf = String.Format("{0}", (int)val);
                        WritePdfText(pdf, buf, false);
                    }
                }
                // No flush happens here, so the entry stays in the line buffer and later text
                // joins the same line until a flush.
                return true;
            }
        }


        internal bool WritePdfHexString(byte[] ptr, int len)
        {
            //p.176
            pc.ClsPdfOut pdf = e.pPdf;

            //s1011
            WritePdfText(pdf, "<", false);

            // Each byte becomes two lowercase hex digits, so 0x3A gives "3a"; the space after '>'
            // separates the next token.
            for (int i = 0; i < len; i++)
            {
                PutPdfHexChar(pdf, (char)ptr[i]);
            }

            WritePdfText(pdf, "> ", false);
            return true;
        }


        internal bool WritePdfFont(int FontId, //0913
                                    int PointSize, //0913
                                  UInt32 style,    //0911
                                   bool set)        //0911
        {
            //p.294

            //FontId reference to 1st element text_fonts
            pc.ClsPdfOut pdf = e.pPdf;

            return true;
        }


        //p.202
        internal bool WritePdfTextCrLf(pc.ClsPdfOut pdf,  //0913
                                       string text, bool flush)
        {
            // ForceCrLf makes FlushPdfLine add "\r" even in Mac-compatible mode; it matters only
            // when flush is true, because the flag is cleared before returning.
            e.ForceCrLf = true;
            bool ret = WritePdfText(pdf, text, flush);
            e.ForceCrLf = false;
            return ret;
        }


        //0910  1018?
        //10.11; 0911; 0913
        internal bool WritePdfText(pc.ClsPdfOut pdf, byte[] bytes,
                                    int len, bool flush)
        {
            // Bytes map one to one onto chars 0 to 255, which PdfOut writes back as the same
            // bytes.
            char[] buf = new char[len];
            for (int indx = 0; indx < len; indx++)
                buf[indx] = (char)bytes[indx];

            return WritePdfText(pdf, new string(buf, 0, len), flush);
        }

        //0910
        //0913
        internal bool WritePdfText(pc.ClsPdfOut pdf, string text, bool flush)
        {
            return WritePdfText2(pdf, text, flush, pdf.StreamType);
        }

        //0910
        internal bool WritePdfText2(pc.ClsPdfOut pdf, string text, bool flush, int StreamType)
        {
            // Text already in the line buffer belongs to the old stream type, so it goes to the
            // old destination before the switch.
            if (StreamType != pdf.StreamType) FlushPdfLine(pdf);

            pdf.StreamType = StreamType;

            int i;
            int len = (int)text.Length;

            // Empty text writes nothing, not even indentation, although the stream type has
            // already been changed.
            if (len == 0)
                return true;

            // Indentation goes in only at the start of a line.
            if (pdf.TextLen == 0)
            {  //indent
                for (i = 0; i < (int)pdf.indents; i++)
                    PutPdfChar(pdf, (char)' ');
            }

            for (i = 0; i < len; i++)
                PutPdfChar(pdf, text[i]);


            if (flush)     FlushPdfLine(pdf);

            // While PathFlag is 1, any written text marks the path as written.
            if (e.PathFlag == 1)     e.PathWritten = true;

            return true;
        }

        //p.174
        internal bool PutPdfSpecChar(pc.ClsPdfOut pdf, char CurChar)
        {
            if (!PutPdfChar(pdf, (char)'\\'))
                return false;
            // Writes a backslash and an apostrophe, then the char as two hex digits, with bit 2 of
            // flags set until the digits are out.
            pdf.flags = (UInt32)(pdf.flags | 2); //p.175

            if (!PutPdfChar(pdf, '\''))
                return false;

            if (!PutPdfHexChar(pdf, (char)CurChar))
                return false;

            pdf.flags = pc.ResetUintFlag(ref pdf.flags, 2); //p.175
            return true;
        }

        //p.174
        internal bool PutPdfHexChar(pc.ClsPdfOut pdf, char ChrCurChar)
        {
            byte high, low, CurChar = (byte)ChrCurChar;
            bool writingControlSave;
            // Example: 0xA7 gives high 10 and low 7, written as "a7".
            high = (byte)((CurChar & 0xf0) >> 4);
            low = (byte)(CurChar & 0xf);

            if (high <= 9)
                CurChar = (byte)('0' + high);
            else
                CurChar = (byte)('a' + high - 10);

            if (!PutPdfChar(pdf, (char)CurChar))
                return false;

            if (low <= 9) CurChar = (byte)('0' + low);
            else CurChar = (byte)('a' + low - 10);

            //p.174 why we force the writingControl flag to enable the next call not to be marked
            // in the sense that this is the last char to be written
            writingControlSave = pdf.WritingControl;
            // The caller's WritingControl value is restored once the second digit is written.
            pdf.WritingControl = true;
            if (!PutPdfChar(pdf, (char)CurChar))
                return false;
            pdf.WritingControl = writingControlSave;

            return true;
        }

        //p.174
        //if writingControl == true then the character pCurChar should not be marked by the marker
        //the routine is used to write special PDF program characters
        //writingControl is used to know whether to fire an event
        //0911
        internal bool PutPdfChar(pc.ClsPdfOut pdf, char CurChar)
        {
            // Grows once fewer than 21 free slots remain, which leaves room for the "\r\n"
            // FlushPdfLine adds without checking. New size is old + 100 + old/2: from 0 the first
            // call allocates 100, and at 100 the buffer grows to 250 when TextLen reaches 79.
            if (pdf.TextLen + 1 >= (pdf.MaxTextLen - 20))
            {
                pdf.MaxTextLen = pdf.MaxTextLen + 100 + pdf.MaxTextLen / 2;
                if (pdf.text == null) pdf.text = new char[pdf.MaxTextLen];
                else pdf.text = ReAlloc(pdf.text, pdf.MaxTextLen);
            }

            pdf.text[pdf.TextLen] = CurChar;
            pdf.TextLen++;
            return true;
        }


        //pdo.p.204
        internal bool FlushPdfLine(pc.ClsPdfOut pdf)
        {
            // An empty line is never flushed, so no blank lines are written.
            if (pdf.TextLen == 0) return true;

            // Bit 1 of flags suppresses the line ending; Mac-compatible output ends lines with
            // "\n" alone unless ForceCrLf is set.
            if (False(pdf.flags & 1))
            {
                if (!e.PropMacCompatible || e.ForceCrLf)
                {
                    pdf.text[pdf.TextLen] = (char)'\r';
                    pdf.TextLen++;
                }
                pdf.text[pdf.TextLen] = (char)'\n';
                pdf.TextLen++;
            }
            if (pdf.StreamType == 1)
            {
                // The content buffer grows by a quarter to keep 50 chars of slack, or to the exact
                // need if that is larger, plus one slot. Example: an empty buffer receiving 10
                // chars gets ContentMaxLen 10 and 11 slots.
                if ((pdf.ContentLen + pdf.TextLen) > (pdf.ContentMaxLen - 50))
                {
                    pdf.ContentMaxLen = pdf.ContentMaxLen + (pdf.ContentMaxLen / 4);
                    if (pdf.ContentMaxLen < (pdf.ContentLen + pdf.TextLen))
                        pdf.ContentMaxLen = pdf.ContentLen + pdf.TextLen;
                    if (pdf.pContent == null) pdf.pContent = new char[pdf.ContentMaxLen + 1];   //0911
                    else pdf.pContent = ReAlloc(pdf.pContent, pdf.ContentMaxLen + 1);
                    if (null == pdf.pContent)
                    {
                        return PrintError(23, "FlushPdfLine");
                    }
                }
                // The line goes after the ContentLen chars already held.
                CopyArray(pdf.text, pdf.pContent,
                    (int)pdf.ContentLen, (int)pdf.TextLen);
                pdf.ContentLen = pdf.ContentLen + pdf.TextLen;

            }

            else if (pdf.StreamType == 2) //0913
            {
                // The resource buffer grows by the same rule as the content buffer.
                if ((pdf.ResourceLen + pdf.TextLen) > (pdf.ResourceMaxLen - 50))
                {
                    pdf.ResourceMaxLen = (pdf.ResourceMaxLen + pdf.ResourceMaxLen / 4);
                    if (pdf.ResourceMaxLen < (pdf.ResourceLen + pdf.TextLen))
                        pdf.ResourceMaxLen = pdf.ResourceLen + pdf.TextLen;
                    if (pdf.pResource == null) pdf.pResource = new char[pdf.ResourceMaxLen + 1];   //0911
                    else pdf.pResource = ReAlloc(pdf.pResource, pdf.ResourceMaxLen + 1);
                    if (null == pdf.pResource)
                    {
                        return PrintError(23, "FlushPdfLine");
                    }
                }
                CopyArray(pdf.text, pdf.pResource, (int)pdf.ResourceLen, (int)pdf.TextLen);
                pdf.ResourceLen = pdf.ResourceLen + pdf.TextLen;

            }
            else
            {
                // Any other stream type goes straight to PdfOut.
                if (!PdfOut(pdf, pdf.text, pdf.TextLen))
                    return false;
            }
            // The line buffer is emptied for the next line, and any pending space is dropped.
            pdf.TextLen = 0;
            pdf.SpacePending = false;
            return true;
        }


        //p.205
        internal bool FlushPdfContent(pc.ClsPdfOut pdf)
        {
            // The whole content buffer goes out in one PdfOut and is then released, with lengths
            // zeroed so the next content stream starts empty.
            if (pdf.ContentLen == 0) { }
            else PdfOut(pdf, pdf.pContent, pdf.ContentLen);
            pdf.pContent = null;
            pdf.ContentLen = pdf.ContentMaxLen = 0;
            return true;
        }

        internal bool FlushPdfResource(pc.ClsPdfOut pdf) //0913
        {
            // Same as for content: write the resource buffer in one piece, then release it and
            // zero its lengths.
            if (pdf.ResourceLen == 0) { }
            else PdfOut(pdf, pdf.pResource, pdf.ResourceLen);
            pdf.pResource = null;
            pdf.ResourceLen = pdf.ResourceMaxLen = 0;
            return true;
        }


      //p.1007
        internal bool PdfOut(pc.ClsPdfOut pdf, char[] InBuf, int len)
        {
            // File output applies only when caching is off and the file opened; otherwise bytes go
            // to the memory buffer.
            bool FileCaching = (!e.PropDoCaching) && (pdf.oFile != null);
            if (FileCaching)
            {
                try
                {
                    // Each char is written as its low byte.
                    for (int i = 0; i < len; i++)
                        pdf.oFile.Write((byte)InBuf[i]);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                // The memory buffer grows by a quarter, or to the need plus 100 when that is not
                // enough. Example: BufLen 1000, BufIndex 990 and len 20 give 1250.
                if ((pdf.BufIndex + len) >= pdf.BufLen)
                {
                    pdf.BufLen = pdf.BufLen + (pdf.BufLen / 4);
                    if (pdf.BufLen <= (pdf.BufIndex + len))
                        pdf.BufLen = pdf.BufIndex + len + 100;
                    if (null == (pdf.buf = ReAlloc(pdf.buf, pdf.BufLen + 1)))
                    {
                        return PrintError(23, "PdfOut");
                    }
                }
                CopyArray(InBuf, pdf.buf, (int)pdf.BufIndex, (int)len);
            }

            // BufIndex advances in both modes, so it is the total output length and becomes the
            // offset of the next object.
            pdf.BufIndex = pdf.BufIndex + len;
            return true;

        }


        #endregion Methods
    }
}
