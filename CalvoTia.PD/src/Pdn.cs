/*
 * Builds a PDF file from drawing output, one page at a time, and holds every document setting and
 * all the writer state the other parts of the class use. Callers set the header, security and mode
 * properties, then call PdcStartDoc once, a PdcStartPage/PdcEndPage pair for each page, and one
 * PdcEndDoc overload last. PdcStartDoc writes the Info object and reserves object numbers for the
 * shared resource dictionary and page tree. PdcEndDoc fills those in and then writes the font and
 * image objects, outlines, hyperlinks, the encryption and catalog objects, the cross-reference
 * table and the trailer. The result goes to OutFile, a byte array or a string.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CalvoTia.PD
{
	public unsafe partial class Pdn:COp
	{
		/// <summary>
		/// GetDeviceCaps indexes for logical pixels per inch across and down. PdcStartPage turns
		/// the screen resolution read with them into the page scale.
		/// </summary>
		private const int LOGPIXELSX = 88;
		private const int LOGPIXELSY = 90;

		public Pdn()
		{
			e = this;
			this.CommonInit();
		}
		/// <summary>
		/// Creates the helper objects and sets defaults. The zoom defaults to UNICHAR_DEF_WIDTH, so
		/// MulDiv in PdcStartPage leaves page sizes unchanged until ZoomFactor is set.
		/// </summary>
		void CommonInit()
		{
			dfl = new CDfl(this);
			enc = new CEnc(this);
			pdo = new CPdo(this);
			misc = new CMisc(this);
			// SetRef is called on each helper only after all four have been constructed.
			dfl.SetRef(); enc.SetRef(); pdo.SetRef(); misc.SetRef();

			this.eval = true;
			this.PropMacCompatible = false;
			this.PropOwnerPassword = "";
			this.PropUserPassword = "";
			this.PropPermFlags = 0;
			// ZoomFactor is the numerator and UNICHAR_DEF_WIDTH the denominator when page sizes
			// are scaled. A value twice the default doubles PageWidth and PageHeight.
			this.PropZoomFactor = UNICHAR_DEF_WIDTH;
			this.PropCharScale = 100;
			this.PropBookmark = true;
			this.PropOpenBookmarkPane = true;
			this.PropHyperlink = true;
			this.PropEmbedFonts = false;
			this.PropExactTextPlacement = false;
			this.PropBinaryHint = false;
			this.PropDoCaching = true;
			this.PropMultiDoc = false;
			this.LinkBase = "";
		}

		protected void Dispose(bool disposing)
		{
		}

		[System.ComponentModel.DescriptionAttribute("Author")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string Author { get { return PropAuthor; } set { PropAuthor = value; } }

		[System.ComponentModel.DescriptionAttribute("Title")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string Title { get { return PropTitle; } set { PropTitle = value; } }

		[System.ComponentModel.DescriptionAttribute("Producer")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string Producer { get { return PropProducer; } set { PropProducer = value; } }

		[System.ComponentModel.DescriptionAttribute("Subject")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string Subject { get { return PropSubject; } set { PropSubject = value; } }

		[System.ComponentModel.DescriptionAttribute("Keywords")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string Keywords { get { return PropKeywords; } set { PropKeywords = value; } }

		[System.ComponentModel.DescriptionAttribute("Creation Date")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string CreDate { get { return PropCreDate; } set { PropCreDate = value; } }

		[System.ComponentModel.DescriptionAttribute("Modification Date")]
		[System.ComponentModel.CategoryAttribute("Document Header")]
		public string ModDate { get { return PropModDate; } set { PropModDate = value; } }

		[System.ComponentModel.DescriptionAttribute("Permission flags")]
		[System.ComponentModel.CategoryAttribute("Security")]
		public int PermFlags { get { return PropPermFlags; } set { PropPermFlags = value; } }

		[System.ComponentModel.DescriptionAttribute("Zoom factor (1000 equal no zoom)")]
		[System.ComponentModel.CategoryAttribute("Security")]
		public int ZoomFactor { get { return PropZoomFactor; } set { PropZoomFactor = value; } }

		[System.ComponentModel.DescriptionAttribute("Character scaling percentage")]
		[System.ComponentModel.CategoryAttribute("Security")]
		public int CharScale { get { return PropCharScale; } set { PropCharScale = value; } }

		[System.ComponentModel.DescriptionAttribute("Permission flags")]
		[System.ComponentModel.CategoryAttribute("Security")]
		public string UserPassword { get { return PropUserPassword; } set { PropUserPassword = value; } }

		[System.ComponentModel.DescriptionAttribute("Permission flags")]
		[System.ComponentModel.CategoryAttribute("Security")]
		public string OwnerPassword { get { return PropOwnerPassword; } set { PropOwnerPassword = value; } }

		[System.ComponentModel.DescriptionAttribute("Compress text in PDF file")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool CompressText { get { return PropCompressText; } set { PropCompressText = value; } }

		[System.ComponentModel.DescriptionAttribute("Embed Fonts")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool EmbedFonts { get { return PropEmbedFonts; } set { PropEmbedFonts = value; } }

		[System.ComponentModel.DescriptionAttribute("Exact text placment")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool ExactTextPlacement { get { return PropExactTextPlacement; } set { PropExactTextPlacement = value; } }

		[System.ComponentModel.DescriptionAttribute("Create bookmarks")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool Bookmark { get { return PropBookmark; } set { PropBookmark = value; } }

		[System.ComponentModel.DescriptionAttribute("Open the bookmark pane when PDF is displayed")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool OpenBookmarkPane { get { return PropOpenBookmarkPane; } set { PropOpenBookmarkPane = value; } }

		[System.ComponentModel.DescriptionAttribute("Create hyperlinks")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool Hyperlink { get { return PropHyperlink; } set { PropHyperlink = value; } }

		[System.ComponentModel.DescriptionAttribute("Produce Mac compatible PDF File.")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool MacCompatible { get { return PropMacCompatible; } set { PropMacCompatible = value; } }

		[System.ComponentModel.DescriptionAttribute("Write binary hint to the pdf file.")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool BinaryHint { get { return PropBinaryHint; } set { PropBinaryHint = value; } }

		[System.ComponentModel.DescriptionAttribute("Cache the pdf data before final output.")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool DoCaching { get { return PropDoCaching; } set { PropDoCaching = value; } }

		[System.ComponentModel.DescriptionAttribute("Using multiple TE documents to create one PDF document.")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool MultiDoc { get { return PropMultiDoc; } set { PropMultiDoc = value; } }

		[System.ComponentModel.DescriptionAttribute("Control to be hosted inside IE")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool InWebPage { get { return InIE; } set { InIE = value; } }

		[System.ComponentModel.DescriptionAttribute("Control to be hosted in a server app")]
		[System.ComponentModel.CategoryAttribute("Operating Mode")]
		public bool InWebServer { get { return InServer; } set { InServer = value; } }


		/// <summary>
		/// The getter always returns an empty string, and the setter only forwards the value to
		/// SetLicenseKey.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("License Key")]
		[System.ComponentModel.CategoryAttribute("Licensing")]
		public string LicenseKey { get { return ""; } set { SetLicenseKey(value); } }

		internal string PropAuthor;
		internal string PropTitle;
		internal string PropProducer;
		internal string PropSubject;
		internal string PropKeywords;
		internal string PropCreDate;
		internal string PropModDate;

		internal bool PropCompressText;
		internal bool PropEmbedFonts;
		internal bool PropExactTextPlacement;
		internal bool PropBinaryHint;
		internal bool PropDoCaching;
		internal bool PropMultiDoc;
		internal bool PropBookmark;
		internal bool PropOpenBookmarkPane;
		internal bool PropHyperlink;
		internal bool PropMacCompatible;

		internal int PropPermFlags;
		internal int PropZoomFactor;
		internal int PropCharScale;
		internal string PropUserPassword;
		internal string PropOwnerPassword;

		internal bool InIE;
		internal bool InServer;

		/// <summary>
		/// Buffers sized to what is written. The /O and /U entries take 32 bytes each, and the /ID
		/// array writes FileId twice at 16 bytes. A 16-byte EncKey is 128 bits, matching /Length
		/// 128 in the encryption dictionary.
		/// </summary>
		internal byte[] OwnerString = new byte[32];
		internal byte[] UserString = new byte[32];
		internal byte[] FileId = new byte[16];
		internal byte[] EncKey = new byte[16];

		internal string OutFile = "";
		internal bool eval = true;
		internal bool expired = false;
		internal int EvalDaysRemaining = 15;
		internal int EvalDaysUsed = 0;
		internal string LicKey = "LICENSE-KEY-PLACEHOLDER";
		internal int EvalCounter = 0;
		internal bool debug = false;
		internal int RecNo = 0;

		/// <summary>
		/// Fixed number of saved graphics-state slots. HandleTable, by contrast, is rebuilt with
		/// one entry at every PdcStartPage.
		/// </summary>
		internal ClsState[] state = new ClsState[50];
		internal StrHandleTable[] HandleTable;
		internal int HandleTableSize;

		/// <summary>
		/// Fonts and pictures collected while pages are drawn. Their object numbers are only
		/// assigned in PdcEndDoc, and they are named /F{index} and /img{index} in the shared
		/// resource dictionary.
		/// </summary>
		internal ClsPdfFont[] font;
		internal int TotalFonts;
		internal int MaxFonts;
		internal ClsPdfPict[] pict;
		internal int TotalPicts;
		internal int MaxPicts;
		internal int TerPictId;
		internal int SubPictId;

		internal ClsFontFile[] FontFile;
		internal int TotalFontFiles;
		internal int MaxFontFiles;
		internal int ExtFontId;
		internal int ExtExpand;
		internal uint PermFlagsOrg;

		internal bool encrypt;
		internal int ObjEnc;

		private IntPtr hMetaDC = IntPtr.Zero;
		private IntPtr hRefDC;
		private Graphics MetaGr;
		private Metafile metafile;
		internal int PageWidth;
		internal int PageHeight;
		internal int WinOrgX;
		internal int WinOrgY;
		internal int VpOrgX;
		internal int VpOrgY;
		internal int WinExtX;
		internal int WinExtY;
		internal int VpExtX;
		internal int VpExtY;

		internal ClsPdfOut pPdf;
		internal int ObjInfo;
		internal int ObjRoot;
		internal int ObjPages;
		internal int MoveToX;
		internal int MoveToY;
		internal int StartX;
		internal int StartY;
		internal float CurTx;
		internal float CurTy;
		internal float CurSx;
		internal float CurSy;
		internal float MetaSx;
		internal float MetaSy;
		internal float PageTx;
		internal float PageTy;
		internal float PageSx;
		internal float PageSy;
		internal StrPdfBkm[] PdfBkm;
		internal int TotalPdfBkms;
		internal int MaxPdfBkms;
		internal StrPdfHlink[] PdfLnk;
		private int TotalPdfLnks;
		private int MaxPdfLnks;
		private int PageFirstLnk;
		private string LinkBase;

		internal int PathFlag;

		internal bool PathWritten;
		internal bool WritingPath;
		internal bool PathEndWritten;
		internal XFORM CurXm;
		internal XFORM PathBeginXm;

		internal bool IntersectClipRect;
		internal RECT ClipRect;

		internal bool CropPict;
		internal int PdcFlags;
		internal int PdcOpFlags;

		internal int ScrResX;
		internal int ScrResY;
		internal bool WriteMatrix;
		internal int MetaLogResY;
		internal int MetaLogResX;
		internal float MetaDevResX;
		internal float MetaDevResY;
		internal bool ForceCrLf;
		internal EmfPlusRecordType RecType;

		internal int ObjContent;
		internal int ObjResource;
		internal int ObjPageTable;

		internal bool InDrawEval;
		internal int LastError;
		internal string LastMsgText;
		internal bool played;

        /// <summary>
        /// Starts a new output document. It returns false without touching any state when DrawEval
        /// fails, and also returns false when PdfNewDoc fails. On success, the Info object has been
        /// written and two object numbers are reserved for PdcEndDoc.
        /// </summary>
        public unsafe bool PdcStartDoc(string OutputFile)
        {


            IntPtr hDC;
            ClsPdfOut pTOut;

            bool b = DrawEval();
            if (!b)
            {
                return false;
            }
            OutFile = OutputFile;

            // pPdf is the writer that every later Pdc call uses, so this call must come first.
            pPdf = pTOut = new ClsPdfOut();

            // Keep only permission bits 3 to 6, i.e. 4+8+16+32 = 60. For example, PermFlags 255
            // becomes 60 and PermFlags 5 becomes 4. Revision 3 moves full-quality printing, page
            // assembly and extraction for accessibility to bits 12, 11 and 10, so these follow
            // print (4), modify (8) and copy (16), which covered them in revision 2.
            PermFlagsOrg = (uint)(PropPermFlags & 60);
            if ((PermFlagsOrg & 4) != 0) PermFlagsOrg |= 2048;
            if ((PermFlagsOrg & 8) != 0) PermFlagsOrg |= 1024;
            if ((PermFlagsOrg & 16) != 0) PermFlagsOrg |= 512;

            // The file id is set before the password strings are computed, and it is written again
            // in the trailer /ID.
            enc.SetFileId();

            // Encryption is on when either password is non-empty. Setting just a user password, or
            // just an owner password, still encrypts.
            if ((PropOwnerPassword.Length > 0) || (PropUserPassword.Length > 0))
            {
                enc.SetPasswordStrings(PropOwnerPassword, PropUserPassword);
                encrypt = true;
            }
            else
            {
                encrypt = false;
            }

            // The desktop DC is used only to read the screen resolution and is released straight
            // away. PdcStartPage maps screen pixels to points with this resolution.
            hDC = Win32.GetDC((IntPtr)0);
            
            ScrResX = GetDeviceCaps(hDC, LOGPIXELSX);
            ScrResY = GetDeviceCaps(hDC, LOGPIXELSY);
            Win32.ReleaseDC(IntPtr.Zero, hDC);

            // Font-substitution state starts at "no external font" for each document.
            PdcFlags = PdcInitFlags;
            ExtFontId = -1;
            ExtExpand = 0;

            if (!PdfNewDoc()) return false;

            // Each header field is written only when it is non-null and non-empty, so unset
            // properties leave no entry. Creator is always written.
            ObjInfo = BeginPdfObject();
            BeginPdfDict();
            if ((PropAuthor != null) && (PropAuthor.Length > 0)) WritePdfDict("Author", PropAuthor, 0, true, ObjInfo);

            if ((PropTitle != null) && (PropTitle.Length > 0)) WritePdfDict("Title", PropTitle, 0, true, ObjInfo);
            if ((PropSubject != null) && (PropSubject.Length > 0)) WritePdfDict("Subject", PropSubject, 0, true, ObjInfo);
            if ((PropProducer != null) && (PropProducer.Length > 0)) WritePdfDict("Producer", PropProducer, 0, true, ObjInfo);
            if ((PropKeywords != null) && (PropKeywords.Length > 0)) WritePdfDict("Keywords", PropKeywords, 0, true, ObjInfo);
            if ((PropCreDate != null) && (PropCreDate.Length > 0)) WritePdfDict("CreationDate", PropCreDate, 0, true, ObjInfo);
            if ((PropModDate != null) && (PropModDate.Length > 0)) WritePdfDict("ModDate", PropModDate, 0, true, ObjInfo);
            WritePdfDict("Creator", "Example Vendor Corp.", 0, true, ObjInfo);
            EndPdfDict();
            EndPdfObject();

            // Object numbers are reserved by bumping TotalObjects without writing anything.
            // PdcEndDoc later emits these objects with BeginPdfObject2, so every page can already
            // refer to them with /Resources and /Parent. For example, if the Info object is number
            // 1, the resources become 2 and the page tree 3.
            pTOut.TotalObjects++;
            ObjResource = pTOut.TotalObjects;
            pTOut.TotalObjects++;
            ObjPageTable = pTOut.TotalObjects;

            return true;
        }

        /// <summary>
        /// Starts the next source document inside the same PDF. Every external-font mapping is set
        /// to -1 and every picture's source ids are cleared. The collected font and picture lists
        /// themselves are kept, so they are still written at PdcEndDoc.
        /// </summary>
        public bool PdcNewTEDoc()
        {
            int i;

            for (i = 0; i < TotalFontFiles; i++)
            {
                for (int j = 0; j < FontFile[i].TotalExtFonts; j++)
                {
                    FontFile[i].ExtFont[j] = -1;
                }
            }
            i = 0;
            for (; i < TotalPicts; i++)
                pict[i].TerPict = pict[i].SubPict = 0;
            return true;
        }

        /// <summary>
        /// Finishes the document and saves it to the file given to PdcStartDoc, without returning
        /// the data.
        /// </summary>
        public bool PdcEndDoc()
        {
            byte[] OutBytes;
            string OutStr;
            bool bRet = PdcEndDoc(false, out OutBytes, false, out OutStr);
            return bRet;
        }

        /// <summary>
        /// Finishes the document and returns it as bytes instead of saving a file.
        /// </summary>
        public bool PdcEndDoc(out byte[] buffer)
        {
            string OutStr;
            bool bRet = PdcEndDoc(true, out buffer, false, out OutStr);
            return bRet;
        }

        /// <summary>
        /// Finishes the document and returns it as a string instead of saving a file.
        /// </summary>
        public bool PdcEndDoc(out string buffer)
        {
            byte[] OutBytes;

            bool bRet = PdcEndDoc(false, out OutBytes, true, out buffer);
            return bRet;
        }

        /// <summary>
        /// Shared finishing routine. When neither output flag is set, it saves to OutFile and
        /// returns false only if that save fails. At least one page must have been ended, because
        /// /OpenAction reads pPageObj[0].
        /// </summary>
        internal unsafe bool PdcEndDoc(bool DoOutBytes, out byte[] OutBytes,
                               bool DoOutStr, out string OutStr)
        {

            ClsPdfOut pOut;
            pOut = pPdf;

            string str;
            int i;
            int pos = -1;

            OutBytes = null;
            OutStr = null;
            IntPtr hDC;
            // One DC serves every font object and is released after the loop. The object number
            // returned for each font is stored so the resource dictionary can refer to it.
            for (i = 0, hDC = Win32.GetDC((IntPtr)0);
                i < TotalFonts; i++)
            {
                font[i].obj = WriteFontObjects(i, hDC);
            }
            Win32.ReleaseDC(IntPtr.Zero, hDC);

            i = 0;
            // Pictures are written after the fonts, before the resource dictionary that lists
            // both.
            for (; i < TotalPicts; i++)
            {
                pict[i].obj = WritePictObject(i);
            }
            // Fills in the resource object reserved in PdcStartDoc. All pages share this one
            // dictionary, so it lists every font and image used anywhere in the document.
            BeginPdfObject2(ObjResource);
            WritePdfText(pOut, "<<", true);
            pOut.indents += 2;
            WritePdfText(pOut, "/ProcSet [/PDF/Text/ImageC]", true);

            // The last font and last image entries are written with the false flag, while the
            // others are written with true.
            WritePdfText(pOut, "/Font << ", false);
            pOut.indents += 2;
            for (i = 0; i < TotalFonts; i++)
            {
                str = string.Format("/F{0} {1} 0 R", i, font[i].obj);
                WritePdfText(pOut, str, (i != (TotalFonts - 1)));
            }
            pOut.indents -= 2;
            WritePdfText(pOut, ">>", true);
            WritePdfText(pOut, "/XObject << ", false);
            pOut.indents += 2;
            for (i = 0; i < TotalPicts; i++)
            {
                str = string.Format("/img{0} {1} 0 R", i, pict[i].obj);
                WritePdfText(pOut, str, !(i == (TotalPicts - 1)));
            }
            pOut.indents -= 2;
            WritePdfText(pOut, ">>", true);
            pOut.indents -= 2;
            WritePdfText(pOut, ">>", true);
            EndPdfObject();
            // Fills in the page-tree object reserved in PdcStartDoc, listing the page objects in
            // the order PdcEndPage created them.
            BeginPdfObject2(ObjPageTable);
            WritePdfText(pOut, "<<", true);
            pOut.indents += 2;
            WritePdfText(pOut, "/Type/Pages", true);
            // The size is divided by 20 and rounded up here. For example, PageWidth 12250 gives
            // 613, while the per-page box in PdcEndPage truncates the same value to 612.
            str = string.Format("/MediaBox [0 0 {0} {1}]", ((PageWidth+19) / 20), ((PageHeight + 19) / 20));
            WritePdfText(pOut, str, true);

            WritePdfText(pOut, "/Kids [ ", false);
            for (i = 0; i < pOut.TotalPages; i++)
            {
                str = string.Format("{0} 0 R ", pOut.pPageObj[i]);
                WritePdfText(pOut, str, false);
            }
            WritePdfText(pOut, "]", true);
            str = string.Format("/Count {0}", pOut.TotalPages);
            WritePdfText(pOut, str, true);
            pOut.indents -= 2;
            WritePdfText(pOut, ">>", true);
            EndPdfObject();

            // The outline is written only when bookmarks are enabled and at least one exists.
            // Otherwise pos stays -1 and the catalog gets no /Outlines.
            if (PropBookmark && (TotalPdfBkms > 0)) pos = WriteOutlineObj();

            // Writes the hyperlink annotation objects whose numbers PdcEndPage reserved.
            WriteHlinkObj();

            // ObjEnc stays -1 unless encryption is on, and the trailer checks it before writing
            // /Encrypt.
            ObjEnc = -1;
            if (encrypt)
            {
                ObjEnc = BeginPdfObject();
                WritePdfText(pOut, "<<", true);
                pOut.indents += 2;
                // PermFlagsOrg was masked with 60 in PdcStartDoc, so only bits 4, 8, 16 and 32 of
                // PermFlags reach the P entry, with bits 2048, 1024 and 512 following the first
                // three. The other bits are always written as zero.
                str = string.Concat("/Filter/Standard /R 3 /V 2 /Length 128 /P ", PermFlagsOrg.ToString());

                WritePdfText(pOut, str, true);
                WritePdfText(pOut, "/O", false);
                WritePdfHexString(OwnerString, 32);
                WritePdfText(pOut, "/U", false);
                WritePdfHexString(UserString, 32);

                pOut.indents -= 2;
                WritePdfText(pOut, ">>", true);
                EndPdfObject();
            }
            // The catalog is created after all other objects, so ObjRoot is the last number begun
            // here.
            ObjRoot = BeginPdfObject();
            WritePdfText(pOut, "<<", true);
            pOut.indents += 2;
            WritePdfText(pOut, "/Type/Catalog", true);
            str = string.Format("/Pages {0} 0 R", ObjPageTable);
            WritePdfText(pOut, str, true);
            if (pos >= 0)
            {
                if (PropOpenBookmarkPane) WritePdfText(pOut, "/PageMode/UseOutlines", true);
                str = string.Format("/Outlines {0} 0 R", pos);
                WritePdfText(pOut, str, true);
            }
            // The viewer opens on the first page. This indexes pPageObj directly and needs one
            // completed page.
            str = string.Format("/OpenAction [ {0} 0 R /XYZ null null null ]", pOut.pPageObj[0]);
            WritePdfText(pOut, str, true);
            pOut.indents -= 2;
            WritePdfText(pOut, ">>", true);
            EndPdfObject();

            /* Write xref */
            pos = pOut.BufIndex;
            // pos was just set to BufIndex, the position where this xref keyword starts, and is
            // written after startxref at the end.
            WritePdfText(pOut, "xref", true);
            str = string.Format("0 {0}", ObjRoot + 1);
            WritePdfText(pOut, str, true);
            // Entry for object 0, the head of the free list, which precedes the entries for real
            // objects.
            WritePdfText(pOut, "0000000000 65535 f", true);
            i = 0;
            // One entry per object, in object-number order. Each location is left-padded with
            // zeros to ten digits, so offset 1234 becomes "0000001234 00000 n".
            for (; i < pOut.TotalObjects; i++)
            {
                str = string.Format("{0}", pOut.pObjectLoc[i]);
                int len = str.Length;
                int dif = 10 - len;
                if (dif > 0) str = new string('0', dif) + str;
                str += " 00000 n";
                WritePdfText(pOut, str, true);
            }
            /* Write trailer.
        */
            WritePdfText(pOut, "trailer", true);
            BeginPdfDict();
            // /Size counts object 0 as well, hence the + 1.
            str = string.Format("/Size {0}", pOut.TotalObjects + 1);
            WritePdfText(pOut, str, true);
            str = string.Format("/Root {0} 0 R", ObjRoot);
            WritePdfText(pOut, str, true);
            str = string.Format("/Info {0} 0 R", ObjInfo);
            WritePdfText(pOut, str, true);
            if (encrypt && (ObjEnc >= 0))
            {
                str = string.Format("/Encrypt {0} 0 R", ObjEnc);
                WritePdfText(pOut, str, true);
            }
            // The same 16-byte file id is written as both elements of /ID.
            WritePdfText(pOut, "/ID[", false);
            WritePdfHexString(FileId, 16);
            WritePdfHexString(FileId, 16);
            WritePdfText(pOut, "] ", false);
            EndPdfDict();
            WritePdfText(pOut, "startxref", true);
            str = string.Format("{0}", pos);
            WritePdfText(pOut, str, true);
            WritePdfText(pOut, "%%EOF", true);

            // Both buffers are produced only when asked for, after the whole file, including
            // %%EOF, is in the writer.
            if (DoOutBytes) OutBytes = PdcGetBytes();
            if (DoOutStr) OutStr = PdcGetData();

            if (!(DoOutBytes || DoOutStr))
                if (!PdcSaveFile(OutFile)) return false;

            return true;
        }

        /// <summary>
        /// Opens a content stream for one page. Width and height are scaled by the zoom, then
        /// stored in units that PdcEndPage divides by 20 for the MediaBox; for example, 12240
        /// becomes 612.
        /// </summary>
        public unsafe bool PdcStartPage(int width, int height)
        {
            string str;
            ClsPdfOut pTOut;


            pTOut = pPdf;

            /* Write the content stream.
            */
            PageWidth = MulDiv(width, ZoomFactor, UNICHAR_DEF_WIDTH);
            PageHeight = MulDiv(height, ZoomFactor, UNICHAR_DEF_WIDTH);

            // The reference DC stays open for the whole page and is released in PdcEndPage.
            hRefDC = Win32.GetDC((IntPtr)0);
            pTOut.StreamType = 1;
            WriteMatrix = false;
            pTOut.StateCount = 0;
            pTOut.indents = 8;
            ObjContent = 0;
            CurSx = CurSy = 1.0f;
            CurTx = CurTy = 0.0f;
            CurXm = new XFORM();
            CurXm.eM11 = CurXm.eM22 = 1.0f;
            PathWritten = false;
            WritingPath = false;
            PathEndWritten = false;
            // Two nested saves are opened, one around the page matrix and one for drawing.
            // PdcEndPage closes each level counted in StateCount.
            WritePdfText(pTOut, "q ", false);
            PushState();
            WinOrgX = WinOrgY = VpOrgX = VpOrgY = 0;
            WinExtX = VpExtX = ScrResX;
            WinExtY = VpExtY = ScrResY;
            PageTx = 0.0f;
            // The translation moves the origin by the page height in points. For example,
            // PageHeight 15840 gives 792.
            PageTy = ((float)PageHeight) / 20f;

            // Scales screen pixels to points. At 96 pixels per inch this gives 72/96 = 0.75, so 96
            // pixels span one inch.
            PageSx = 72.0f / (float)ScrResX;
            PageSy = 72.0f / (float)ScrResY;

            str = string.Format("{0} 0 0 {1} {2} {3} cm ", FloatToStr(PageSx), FloatToStr(PageSy),
                FloatToStr(PageTx), FloatToStr(PageTy));

            WritePdfText(pTOut, str, true);
            WritePdfText(pTOut, "q ", false);
            PushState();
            // Each page starts with a fresh single-entry handle table, so handles do not carry
            // over between pages.
            HandleTableSize = 1;
            HandleTable = new StrHandleTable[HandleTableSize];
            HandleTable[0] = new StrHandleTable();
            return true;
        }

        /// <summary>
        /// Closes the page content, writes it as a stream object, then writes the page object that
        /// refers to it. Pages are numbered in the order this is called.
        /// </summary>
        public unsafe bool PdcEndPage()
        {

            ClsPdfOut tOut;
            tOut = pPdf;
            bool DoCompress = PropCompressText;

            FlushPdfLine(tOut);
            Win32.ReleaseDC(IntPtr.Zero, hRefDC);

            // One Q is written for each saved level in StateCount, restoring every q opened during
            // the page, and then the count is reset.
            for (int j = 0; j < tOut.StateCount; j++)
            {
                WritePdfText(tOut, "Q", true);
            }
            tOut.StateCount = 0;
            FlushPdfLine(tOut);

            tOut.StreamType = 0;
            tOut.indents = 0;
            ObjContent = BeginPdfObject();
            string str = "";

            // Compression replaces the content buffer only when SsDeflate returns a positive
            // length. Otherwise the stream is written uncompressed, with a plain /Length.
            if (DoCompress)
            {
                int len = 0;
                char[] buf = null;
                buf = SsDeflate(tOut.pContent, tOut.ContentLen, out len, false);
                if (len <= 0)
                {
                    DoCompress = false;
                }
                else
                {
                    tOut.pContent = buf;
                    tOut.ContentLen = len;
                    str = string.Format("<</Filter /FlateDecode /Length {0}>>", tOut.ContentLen);
                }
            }
            if (!DoCompress)
            {
                str = string.Format("<</Length {0}>>", tOut.ContentLen);
            }

            WritePdfText(tOut, str, true);
            WritePdfTextCrLf(tOut, "stream", true);
            ResetUintFlag(ref tOut.flags, 1);
            tOut.indents += 2;

            // Encryption runs after compression, on the final bytes, and uses the content object's
            // number with generation 0.
            if (encrypt && (tOut.ContentLen > 0))
            {
                enc.EncryptString(tOut.pContent, tOut.ContentLen, (uint)ObjContent, 0);
            }
            FlushPdfContent(tOut);
            tOut.indents -= 2;
            WritePdfText(tOut, "endstream", true);
            EndPdfObject();

            // Grows the page-object table by a quarter. When that is too small, as when MaxPages
            // is 0, it uses TotalPages + 50 instead. For example, 0 becomes 50, and at 49 pages 50
            // grows to 62.
            if ((tOut.TotalPages + 1) >= tOut.MaxPages)
            {
                tOut.MaxPages += tOut.MaxPages / 4;
                if (tOut.MaxPages <= (tOut.TotalPages + 1))
                    tOut.MaxPages = (tOut.TotalPages + 50);
                if (tOut.pPageObj == null)
                {
                    tOut.pPageObj = new int[tOut.MaxPages];
                }
                else
                {
                    tOut.pPageObj = ReAlloc(tOut.pPageObj, tOut.MaxPages);
                }
            }
            // The page object's number is recorded before TotalPages is incremented, so index n
            // holds page n.
            tOut.pPageObj[tOut.TotalPages] = BeginPdfObject();
            tOut.TotalPages++;
            WritePdfText(tOut, "<<", true);
            tOut.indents += 2;
            WritePdfText(tOut, "/Type/Page", true);
            str = string.Format("/Parent {0} 0 R", ObjPageTable);
            WritePdfText(tOut, str, true);
            str = string.Format("/Resources {0} 0 R", ObjResource);
            WritePdfText(tOut, str, true);

            // Unlike the page tree, this box truncates the divided size instead of rounding it up.
            str = string.Format("/MediaBox [0 0 {0} {1}]", (PageWidth / 20), (PageHeight / 20));

            WritePdfText(tOut, str, true);
            str = string.Format("/Contents {0} 0 R", ObjContent);
            WritePdfText(tOut, str, true);

            int i;

            // Looks for at least one link of type 0 or 1 among this page's links, so that no empty
            // /Annots array is written.
            for (i = PageFirstLnk; (i < TotalPdfLnks)
                && (PdfLnk[i].type != 0) &&
                    (PdfLnk[i].type != 1); i++)
                ;
            if (i < TotalPdfLnks)
            {
                WritePdfText(tOut, "/Annots [ ", true);
                // Only types 0 and 1 become annotations. Each gets an object number reserved here,
                // which WriteHlinkObj uses in PdcEndDoc.
                for (i = PageFirstLnk; i < TotalPdfLnks; i++)
                {
                    if ((PdfLnk[i].type != 0) &&
                        (PdfLnk[i].type != 1))
                        continue;

                    tOut.TotalObjects++;
                    PdfLnk[i].obj = tOut.TotalObjects;
                    str = string.Format("{0} 0 R ", PdfLnk[i].obj);
                    WritePdfText(tOut, str, true);
                }
                WritePdfText(tOut, "] ", true);
            }
            // The next page's links start after the ones already handled here.
            PageFirstLnk = TotalPdfLnks;
            tOut.indents -= 2;
            WritePdfText(tOut, ">>", true);
            EndPdfObject();
            return true;
        }

        public  bool PdcSetHlinkBase(string BaseUrl)
        {
            ClsPdfOut tOut;
            tOut = pPdf;
            int pos = 0;

            LinkBase = BaseUrl;

            // A string can start with only one of these prefixes, so at most one check sets pos.
            // With no prefix, pos stays 0 and the text is kept whole.
            if (LinkBase.IndexOf("http://") == 0) pos = 7;
            if (LinkBase.IndexOf("https://") == 0) pos = 8;
            if (LinkBase.IndexOf("www.") == 0) pos = 4;
            if (pos > 0)
            {
                int len = LinkBase.Length;
                int cnt;
                // The cut starts after the prefix, so the slashes in "//" are skipped. When no
                // slash follows, cnt reaches the length and nothing is removed.
                for (cnt = pos; cnt < len; cnt++)
                    if (LinkBase[cnt] == '/') break;
                LinkBase = LinkBase.Substring(0, cnt);
            }

            pos = 0;
            if (LinkBase.IndexOf("file://") == 0) pos = 7;
            if (pos > 0)
            {
                int len = LinkBase.Length;
                int cnt;
                for (cnt = pos; cnt < len; cnt++)
                    if (LinkBase[cnt] == '\\') break;
                LinkBase = LinkBase.Substring(0, cnt);
            }
            return true;
        }
	}
}
