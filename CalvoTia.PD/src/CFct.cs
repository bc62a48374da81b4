/*
 * Forwards internal calls to three helper objects reached through this: dfl, pdo and misc. This
 * class declares none of them. The Deflate overloads go to dfl. The PDF object, dictionary,
 * string, character and flush writers go to pdo. Number conversion, file length, key checks,
 * message display and error printing go to misc. Each method returns the helper's result unchanged
 * and adds no state, checks or call order of its own, so rules on input ranges or sequencing live
 * in the receiving helper.
 */
namespace CalvoTia.PD
{
    public class CFct:pc
    {
        /// <summary>
        /// Builds an instance through the base class's parameterless constructor, without a Pdn.
        /// </summary>
        internal CFct()
        {
        }
        /// <summary>
        /// Hands the Pdn to the base constructor; this class keeps no reference of its own to it.
        /// </summary>
        internal CFct(Pdn Pdn)
            : base(Pdn)
        {
        }


        /// <summary>
        /// InLen and HiComp pass straight through, and pOutLen is assigned by dfl rather than here.
        /// </summary>
        internal byte[] SsDeflate(byte[] InBuf, int InLen, out int pOutLen, bool HiComp)
        {
            return dfl.SsDeflate(InBuf, InLen, out pOutLen, HiComp);
        }

        /// <summary>
        /// Same forwarding as the byte overload; the compiler picks this one when the buffer is a
        /// char array.
        /// </summary>
        internal char[] SsDeflate(char[] InBuf, int InLen, out int pOutLen, bool HiComp)
        {
            return this.dfl.SsDeflate(InBuf, InLen, out pOutLen, HiComp);
        }

        /// <summary>
        /// Calls pdo.WritePdfDictU rather than pdo.WritePdfDict, so any difference in how name or
        /// pVal is written is decided in pdo.
        /// </summary>
        internal bool WritePdfDictU(string name, string pVal, int val, bool DoEncrypt, int obj)
        {
            return this.pdo.WritePdfDictU(name, pVal, val, DoEncrypt, obj);
        }

        internal bool WritePdfTextCrLf(pc.ClsPdfOut pdf, string text, bool flush)
        {
            return this.pdo.WritePdfTextCrLf(pdf, text, flush);
        }

        internal bool WritePdfHexString(byte[] ptr, int len)
        {
            return this.pdo.WritePdfHexString(ptr, len);
        }

        internal bool PdfNewDoc()
        {
            return this.pdo.PdfNewDoc();
        }

        /// <summary>
        /// Returns the object number pdo chooses, while BeginPdfObject2 takes the number from the
        /// caller instead.
        /// </summary>
        internal int BeginPdfObject()
        {
            return this.pdo.BeginPdfObject();
        }

        internal int BeginPdfObject2(int obj)
        {
            return this.pdo.BeginPdfObject2(obj);
        }

        internal int EndPdfObject()
        {
            return this.pdo.EndPdfObject();
        }

        internal bool BeginPdfDict()
        {
            return this.pdo.BeginPdfDict();
        }

        internal bool EndPdfDict()
        {
            return this.pdo.EndPdfDict();
        }

        internal bool WritePdfDict(string name, string pVal, int val, bool DoEncrypt, int obj)
        {
            return this.pdo.WritePdfDict(name, pVal, val, DoEncrypt, obj);
        }

        /// <summary>
        /// Takes the five WritePdfDict arguments plus IsUnicode and forwards all six.
        /// </summary>
        internal bool WritePdfDict2(string name, string pVal, int val, bool DoEncrypt, int obj, bool IsUnicode)
        {
            return this.pdo.WritePdfDict2(name, pVal, val, DoEncrypt, obj, IsUnicode);
        }

        /// <summary>
        /// The byte overload carries an explicit len, but the string overload below takes none.
        /// </summary>
        internal bool WritePdfText(pc.ClsPdfOut pdf, byte[] bytes, int len, bool flush)
        {
            return this.pdo.WritePdfText(pdf, bytes, len, flush);
        }

        internal bool WritePdfText(pc.ClsPdfOut pdf, string text, bool flush)
        {
            return this.pdo.WritePdfText(pdf, text, flush);
        }

        /// <summary>
        /// Takes the same arguments as WritePdfText plus a StreamType, all passed through to pdo.
        /// </summary>
        internal bool WritePdfText2(pc.ClsPdfOut pdf, string text, bool flush, int StreamType)
        {
            return this.pdo.WritePdfText2(pdf, text, flush, StreamType);
        }

        internal bool PutPdfSpecChar(pc.ClsPdfOut pdf, char CurChar)
        {
            return this.pdo.PutPdfSpecChar(pdf, CurChar);
        }

        internal bool PutPdfHexChar(pc.ClsPdfOut pdf, char ChrCurChar)
        {
            return this.pdo.PutPdfHexChar(pdf, ChrCurChar);
        }

        internal bool PutPdfChar(pc.ClsPdfOut pdf, char CurChar)
        {
            return this.pdo.PutPdfChar(pdf, CurChar);
        }

        /// <summary>
        /// Each of the three flush methods maps to the pdo method of the same name for the given
        /// output.
        /// </summary>
        internal bool FlushPdfLine(pc.ClsPdfOut pdf)
        {
            return this.pdo.FlushPdfLine(pdf);
        }

        internal bool FlushPdfContent(pc.ClsPdfOut pdf)
        {
            return this.pdo.FlushPdfContent(pdf);
        }

        internal bool FlushPdfResource(pc.ClsPdfOut pdf)
        {
            return this.pdo.FlushPdfResource(pdf);
        }

        internal string FloatToStr(float nbr)
        {
            return this.misc.FloatToStr(nbr);
        }

        /// <summary>
        /// Passes dec to misc, whereas the one-argument overload leaves the decimal count to misc.
        /// </summary>
        internal string FloatToStr(float nbr, int dec)
        {
            return this.misc.FloatToStr(nbr, dec);
        }

        internal bool CheckEval(bool KeyProvided, string key)
        {
            return this.misc.CheckEval(KeyProvided, key);
        }

        internal bool SetLicenseKey(string key)
        {
            return this.misc.SetLicenseKey(key);
        }

        internal int GetFileLength(string FlName)
        {
            return this.misc.GetFileLength(FlName);
        }

        internal int ToInt(string txt)
        {
            return this.misc.ToInt(txt);
        }

        /// <summary>
        /// misc assigns error, which the one-argument overload above does not expose.
        /// </summary>
        internal int ToInt(string txt, out bool error)
        {
            return this.misc.ToInt(txt, out error);
        }

        internal double ToDouble(string txt)
        {
            return this.misc.ToDouble(txt);
        }

        internal double ToDouble(string txt, out bool error)
        {
            return this.misc.ToDouble(txt, out error);
        }

        internal bool DrawEval()
        {
            return this.misc.DrawEval();
        }

        /// <summary>
        /// Returns the Windows Forms DialogResult from misc, which makes this class depend on
        /// System.Windows.Forms.
        /// </summary>
        internal System.Windows.Forms.DialogResult ShowMessage(string msg1, string msg2, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return this.misc.ShowMessage(msg1, msg2, buttons);
        }

        internal bool PrintError(int code, string desc)
        {
            return this.misc.PrintError(code, desc);
        }
    }
}
