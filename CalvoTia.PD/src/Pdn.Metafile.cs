/*
 * Turns a Windows enhanced metafile into PDF page content. PdcDrawMetafile writes the starting
 * matrix and an outer "q", builds an off-screen memory DC and bitmap, and enumerates the metafile.
 * EnhMetafileProc is called once per record. Mapping records only update origin and extent fields
 * and mark the matrix for rewriting. Drawing records emit PDF operators through the Do* helpers,
 * each bracketed by PreProcess and PostProcess. Unless a handler sets played, every record is then
 * replayed into the memory DC, so the GDI clip that PreProcess reads stays current. Path state
 * (WritingPath, PathFlag, PathWritten, MoveToX/StartX) is shared across records, and the "q"/"Q"
 * pairing depends on PdfOut.StateCount.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using pc = CalvoTia.PD.PdcUtil;

namespace CalvoTia.PD {
    public partial class Pdn : COp {

        //************************************************************************
        // Draw metafile to page
        //***********************************************************************
        public bool PdcDrawMetafile(Metafile mfile, int ResX, int ResY)
        {

            pc.ClsPdfOut PdfOut = pPdf;
            metafile = mfile;
            // The header DPI is kept in MetaDevResX/Y and also sizes the back buffer below.
            MetafileHeader header = metafile.GetMetafileHeader();

            MetaDevResX = header.DpiX;
            MetaDevResY = header.DpiY;

            // Until the metafile sends its own SetWindowExtEx, the window extent is the caller's
            // logical resolution. Setting WriteMatrix makes DoWriteMatrix emit the matrix now.
            WinExtX = ResX; WinExtY = ResY;
            WriteMatrix = true;
            DoWriteMatrix();

            // The current scale is saved in MetaSx/MetaSy, and the working scale is reset to 1.0
            // while the metafile is drawn.
            MetaSx = CurSx;
            MetaSy = CurSy;
            CurSx = CurSy = 1.0f;
            // This is the outer save. The "Q" after enumeration closes it, but only while
            // PdfOut.StateCount is still positive.
            WritePdfText(PdfOut, "q ", true);
            PushState();
            MetaLogResX = ResX;
            MetaLogResY = ResY;
            // PageWidth/PageHeight are treated as 1/1440-inch units and converted to pixels at the
            // metafile DPI. For example, 12240 * 96 / 1440 = 816 pixels wide.
            int iWidth = (int)(PageWidth * header.DpiX / 1440);
            int iHeight = (int)(PageHeight * header.DpiY / 1440);
            // for back buffer
            hMetaDC = Win32.CreateCompatibleDC(hRefDC);
            // for back buffer
            IntPtr hBmp = Win32.CreateCompatibleBitmap(hRefDC, iWidth, iHeight);
            // The previous object is kept so it can be selected back before the bitmap is deleted.
            IntPtr hOld = Win32.SelectObject(hMetaDC, hBmp);
            // for MetaGr
            MetaGr = Graphics.FromHdc(hMetaDC);
            // Painting the buffer white gives replayed records a blank surface to draw on.
            MetaGr.FillRectangle(Brushes.White, new Rectangle(0, 0, iWidth, iHeight));

            // RecNo counts records and is incremented once per callback that reaches the end of
            // EnhMetafileProc.
            RecNo = 0;
            // The delegate is held in a local so it stays referenced while enumeration runs.
            Graphics.EnumerateMetafileProc pEnumCallback = new Graphics.EnumerateMetafileProc(EnhMetafileProc);
            // Enumeration runs EnhMetafileProc synchronously for each record. If the callback
            // returns false, the remaining records are skipped.
            Win32.EnumerateMetafile(MetaGr, metafile, new Rectangle(0, 0, iWidth, iHeight), pEnumCallback);

            // Cleanup runs in reverse order: the Graphics is released before the old bitmap is
            // reselected, and the bitmap and DC are deleted last.
            MetaGr.Dispose();
            Win32.SelectObject(hMetaDC, hOld);
            Win32.DeleteObject(hBmp);
            Win32.DeleteObject(hMetaDC);
            if (PdfOut.StateCount > 0) {
                WritePdfText(PdfOut, "Q ", true);
                PopState();
            }
            return true;
        }
        /// <summary>
        /// Handles one metafile record. It returns true to continue enumeration and false only
        /// after an exception. Mapping records fall in the first branch. Every other type goes
        /// through the try block, and types it does not recognize are only replayed into the memory
        /// DC.
        /// </summary>
        internal bool EnhMetafileProc(EmfPlusRecordType type, int flags, int DataSize, IntPtr pData, PlayRecordCallback callback)
        {
            pc.ClsPdfOut PdfOut = pPdf;

            byte[]  pDataArr = null;

            // played is cleared for each record. A helper that sets it stops the record from being
            // replayed below.
            played = false;
            RecType = type;
            if (type == EmfPlusRecordType.EmfSetWindowOrgEx || type == EmfPlusRecordType.EmfSetViewportOrgEx ||
                type == EmfPlusRecordType.EmfSetWindowExtEx || type == EmfPlusRecordType.EmfSetViewportExtEx )
            {
                // Each structure read is guarded by RecordHolds. A null or short record leaves the
                // origin and extent unchanged, but WriteMatrix is still set.
                if (type == EmfPlusRecordType.EmfSetWindowOrgEx && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrOrgEx)))) {
                    pc.StrOrgEx pt = new pc.StrOrgEx();
                    pt = (pc.StrOrgEx)Marshal.PtrToStructure(pData, typeof(pc.StrOrgEx));
                    WinOrgX = (int)pt.x; WinOrgY = (int)pt.y;
                } else if (type == EmfPlusRecordType.EmfSetViewportOrgEx && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrOrgEx)))) {
                    pc.StrOrgEx pt = new pc.StrOrgEx();
                    pt = (pc.StrOrgEx)Marshal.PtrToStructure(pData, typeof(pc.StrOrgEx));
                    VpOrgX = (int)pt.x; VpOrgY = (int)pt.y;
                } else if (type == EmfPlusRecordType.EmfSetWindowExtEx && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrExtEx)))) {
                    pc.StrExtEx pt = new pc.StrExtEx();
                    pt = (pc.StrExtEx)Marshal.PtrToStructure(pData, typeof(pc.StrExtEx));
                    WinExtX = (int)pt.cx; WinExtY = (int)pt.cy;
                } else if (type == EmfPlusRecordType.EmfSetViewportExtEx && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrExtEx)))) {
                    pc.StrExtEx pt = new pc.StrExtEx();
                    pt = (pc.StrExtEx)Marshal.PtrToStructure(pData, typeof(pc.StrExtEx));
                    VpExtX = (int)pt.cx; VpExtY = (int)pt.cy;
                }
                // The new mapping is not written here. The next WriteWorldTransform call, made
                // inside PreProcess, picks it up.
                WriteMatrix = true;
            } else {
                // Any exception shows a message box and returns false. That ends enumeration, and
                // the failing record is never replayed.
                try {
                    if (type == EmfPlusRecordType.EmfSaveDC) {
                        // RestoreDC writes "Q" only if a saved state exists, so an unmatched
                        // RestoreDC emits nothing.
                        WritePdfText(PdfOut, "q ", false);
                        PushState();
                    } else if (type == EmfPlusRecordType.EmfRestoreDC) {
                        if (PdfOut.StateCount > 0) {
                            WritePdfText(PdfOut, "Q ", true);
                            PopState();
                        }
                    } else if (type == EmfPlusRecordType.EmfBeginPath) {
                        // PathFlag is 1 inside BeginPath/EndPath, 2 after EndPath, and 0 after the
                        // path is stroked or filled. PathBeginXm keeps the transform to restore
                        // after painting.
                        PathFlag = 1;
                        WritingPath = true;
                        PathWritten = false;
                        PathEndWritten = false;
                        PathBeginXm = CurXm;
                        // WritingPath was just set, so PreProcess skips its "q" and clip output.
                        // The path then opens with a moveto at the last MoveToEx point.
                        if (WritingPath) {
                            PreProcess(true);
                            DoMoveTo(StartX, StartY);
                            MoveToX = StartX; MoveToY = StartY;
                            PostProcess();
                        }
                    } else if (type == EmfPlusRecordType.EmfEndPath) {
                        WritingPath = false;
                        PathFlag = 2;
                    } else if (type == EmfPlusRecordType.EmfCloseFigure) {
                        // Closing a figure draws a line from the current point back to the figure
                        // start (StartX/StartY). That start then becomes the current point.
                        PreProcess(true);
                        DoLineTo(MoveToX, MoveToY, StartX, StartY);
                        MoveToX = StartX; MoveToY = StartY;
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfSelectClipPath) {
                        // Clipping applies only once the path has ended and produced output. The
                        // first 4 bytes hold the combine mode. AND and COPY become an even-odd
                        // clip "W* n"; other modes emit nothing here.
                        if (PathFlag == 2 && PathWritten && RecordHolds(pData, DataSize, 4)) {
                            int iMode = Marshal.ReadInt32(pData);
                            if (iMode == Win32.RGN_AND || iMode == Win32.RGN_COPY) {
                                WritePdfText(PdfOut, "W* n ", true);
                                PathEndWritten = true;
                            }
                        }
                    } else if (type == EmfPlusRecordType.EmfFillRgn) {
                        PreProcess(true);
                        DoFillRgn(DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfMoveToEx && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrPointRec)))) {
                        pc.StrPointRec Point = new pc.StrPointRec();
                        Point = (pc.StrPointRec)Marshal.PtrToStructure(pData, typeof(pc.StrPointRec));
                        // StartX/StartY record the figure start for CloseFigure, and
                        // MoveToX/MoveToY hold the current point. Outside a path, only these
                        // positions change.
                        StartX = MoveToX = (int)Point.x; StartY = MoveToY = (int)Point.y;
                        if (WritingPath) {
                            PreProcess(true);
                            DoMoveTo(MoveToX, MoveToY);
                            PostProcess();
                        }
                     } else if (type == EmfPlusRecordType.EmfLineTo && RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrPointRec)))) {
                        pc.StrPointRec Point = new pc.StrPointRec();
                        Point = (pc.StrPointRec)Marshal.PtrToStructure(pData, typeof(pc.StrPointRec));
                        // The line runs from the current point to the new point, and the current
                        // point then advances to the new point.
                        int iAftX = (int)Point.x, iAftY = (int)Point.y;
                        PreProcess(true);
                        DoLineTo(MoveToX, MoveToY, iAftX, iAftY);
                        MoveToX = iAftX; MoveToY = iAftY;
                        PostProcess();
                    } else if ((type == EmfPlusRecordType.EmfRectangle || type == EmfPlusRecordType.EmfRoundRect) &&
                               RecordHolds(pData, DataSize, Marshal.SizeOf(typeof(pc.StrRectangle)) + (type == EmfPlusRecordType.EmfRoundRect ? 8 : 0))) {
                        int EllipseWidth = 0, EllipseHeight = 0;
                        pc.StrRectangle Rec = new pc.StrRectangle();
                        Rec = (pc.StrRectangle)Marshal.PtrToStructure(pData, typeof(pc.StrRectangle));
                        if (type == EmfPlusRecordType.EmfRoundRect) {
                            // The corner width and height are read as consecutive ints directly
                            // after the rectangle structure.
                            long pEll = (long)pData + Marshal.SizeOf(Rec);
                            EllipseWidth = Marshal.ReadInt32((IntPtr)pEll);
                            EllipseHeight = Marshal.ReadInt32((IntPtr)(pEll + 4));
                        }
                        PreProcess(true);
                        DoRectangle(type, Rec, EllipseWidth, EllipseHeight);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfExtTextOutA || type == EmfPlusRecordType.EmfExtTextOutW) {
                        PreProcess(true);
                        DoExtTextOut(type, DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfStretchDIBits) {
                        // The three bitmap records pass false to PreProcess, while the other
                        // drawing records pass true.
                        PreProcess(false);
                        DoStretchDiBits(DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfStretchBlt) {
                        PreProcess(false);
                        DoStretchBlt(DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfBitBlt) {
                        PreProcess(false);
                        DoBitBlt(type, flags, DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfStrokePath) {
                        // After painting, every path flag is cleared and the world transform is
                        // restored to its value at BeginPath. The same reset follows each of the
                        // three path-painting records.
                        PathEndWritten = true;
                        PreProcess(true);
                        DoStrokePath(DataSize, pData);
                        PostProcess();
                        PathFlag = 0; PathWritten = false; WritingPath = false; PathEndWritten = false;
                        ResetWorldTransform(PathBeginXm);
                    } else if (type == EmfPlusRecordType.EmfFillPath) {
                        PathEndWritten = true;
                        PreProcess(true);
                        DoFillPath(DataSize, pData);
                        PostProcess();
                        PathFlag = 0; PathWritten = false; WritingPath = false; PathEndWritten = false;
                        ResetWorldTransform(PathBeginXm);
                    } else if (type == EmfPlusRecordType.EmfStrokeAndFillPath) {
                        PathEndWritten = true;
                        PreProcess(true);
                        DoStrokeFillPath(DataSize, pData);
                        PostProcess();
                        PathFlag = 0; PathWritten = false; WritingPath = false; PathEndWritten = false;
                        ResetWorldTransform(PathBeginXm);
                    } else if (type == EmfPlusRecordType.EmfPolygon || type == EmfPlusRecordType.EmfPolyline ||
                               type == EmfPlusRecordType.EmfPolyLineTo) {
                        // The record type is passed on so DoPolygon can tell closed polygons from
                        // polylines and from PolyLineTo.
                        PreProcess(true);
                        DoPolygon(type, DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfPolygon16 || type == EmfPlusRecordType.EmfPolyline16 ||
                               type == EmfPlusRecordType.EmfPolylineTo16) {
                        PreProcess(true);
                        DoPolygon16(type, DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfPolyPolygon16 || type == EmfPlusRecordType.EmfPolyPolyline16) {
                        PreProcess(true);
                        DoPolyPolygon16(type, DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfEllipse) {
                        PreProcess(true);
                        DoEllipse(DataSize, pData);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfRoundArc) {
                        PreProcess(true);
                        DoArc(DataSize, pData, false);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfPie) {
                        PreProcess(true);
                        DoArc(DataSize, pData, true);
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfPolyBezier16 || type == EmfPlusRecordType.EmfPolyBezierTo16) {
                        PreProcess(true);
                        DoPolyBezier16(DataSize, pData, (type == EmfPlusRecordType.EmfPolyBezierTo16));
                        PostProcess();
                    } else if (type == EmfPlusRecordType.EmfCreateBrushIndirect) {
                        // Brush creation emits no PDF text itself, so it skips the
                        // PreProcess/PostProcess bracket.
                        DoCreateBrushIndirect(DataSize, pData);
                    } else if (type == EmfPlusRecordType.EmfGdiComment && RecordHolds(pData, DataSize, 4)) {
                        // The comment body starts after a 4-byte length. Each structure type below
                        // is recognised only when that length equals its marshalled size and the
                        // record holds exactly length + 4 bytes, and then only when its
                        // two-character signature matches.
                        int DataLen;
                        IntPtr pBody = (IntPtr)((long)pData + 4);
                        pc.StrPdfBkm Bkm;
                        pc.StrPdfHlink Link;
                        pc.StrPdfFontId FId;
                        DataLen = Marshal.ReadInt32(pData);
                        Bkm = new pc.StrPdfBkm(); Link = new pc.StrPdfHlink(); FId = new pc.StrPdfFontId();
                        if (PropBookmark && DataLen == Marshal.SizeOf(Bkm) && DataLen + 4 == DataSize) {
                            Bkm = (pc.StrPdfBkm)Marshal.PtrToStructure(pBody, typeof(pc.StrPdfBkm));
                            // PDF y grows upward, so the y value is scaled with MulDiv and
                            // subtracted from the page height in points. For example, a PageHeight
                            // of 15840 gives 15840 / 20 = 792.
                            Bkm.y = PageHeight / 20 - MulDiv(Bkm.y, ZoomFactor, UNICHAR_DEF_WIDTH);
                            if (Bkm.sign[0] == 'T' && Bkm.sign[1] == 'E') {
                                // When the array is full, capacity grows to count + 10, and the
                                // array is allocated one slot longer than that capacity. For
                                // example, a count of 0 gives MaxPdfBkms 10 and a length of 11.
                                if (TotalPdfBkms + 1 > MaxPdfBkms) {
                                    MaxPdfBkms = TotalPdfBkms + 10;
                                    if (PdfBkm == null) {
                                        PdfBkm = new pc.StrPdfBkm[MaxPdfBkms + 1];
                                    } else {
                                        PdfBkm = ReAlloc(PdfBkm, MaxPdfBkms + 1);
                                    }
                                }
                                PdfBkm[TotalPdfBkms] = Bkm.Copy();
                                TotalPdfBkms++;
                            }
                        }
                        // The x, y, width and height of a link are all scaled, and y is flipped
                        // the same way as bookmark y.
                        if (PropHyperlink && DataLen == Marshal.SizeOf(Link) && DataLen + 4 == DataSize) {
                            Link = (pc.StrPdfHlink)Marshal.PtrToStructure(pBody, typeof(pc.StrPdfHlink));
                            Link.x = MulDiv(Link.x, ZoomFactor, UNICHAR_DEF_WIDTH);
                            Link.y = PageHeight / 20 - MulDiv(Link.y, ZoomFactor, UNICHAR_DEF_WIDTH);
                            Link.width = MulDiv(Link.width, ZoomFactor, UNICHAR_DEF_WIDTH);
                            Link.height = MulDiv(Link.height, ZoomFactor, UNICHAR_DEF_WIDTH);
                            if (Link.sign[0] == 'L' && Link.sign[1] == 'N') {
                                if (TotalPdfLnks + 1 > MaxPdfLnks) {
                                    MaxPdfLnks = TotalPdfLnks + 10;
                                    if (PdfLnk == null) {
                                        PdfLnk = new pc.StrPdfHlink[MaxPdfLnks + 1];
                                    } else {
                                        PdfLnk = ReAlloc(PdfLnk, MaxPdfLnks + 1);
                                    }
                                }
                                PdfLnk[TotalPdfLnks] = Link.Copy();
                                // The new entry's obj is set to -1 before SetLinkBase runs for its
                                // index.
                                PdfLnk[TotalPdfLnks].obj = -1;
                                SetLinkBase(TotalPdfLnks);
                                TotalPdfLnks++;
                            }
                        }
                        // Unlike bookmarks and links, this structure is not gated by a Prop*
                        // setting.
                        if(DataLen == Marshal.SizeOf(FId) && DataLen + 4 == DataSize) {
                            FId = (pc.StrPdfFontId)Marshal.PtrToStructure(pBody, typeof(pc.StrPdfFontId));
                            if (FId.sign[0] == 'F' && FId.sign[1] == 'I') {
                                //***********************************************************************
                                // FId.FontId for hot spotted picture id used for link from/to content
                                //***********************************************************************
                                ExtFontId = FId.FontId;
                                // The expand value arrives with the id and is kept beside it in
                                // ExtExpand.
                                ExtExpand = FId.expand;
                            }else if (FId.sign[0] == 'P' && FId.sign[1] == 'I') {
                                // In multi-document mode TerPictId is left untouched, but
                                // SubPictId is reset to -1 in either mode.
                                if(!PropMultiDoc)TerPictId = FId.FontId;
                                SubPictId = -1;// default SubPictID
                            }else if (FId.sign[0] == 'D' && FId.sign[1] == 'B') {
                                // A "DB" record only prints its two values and changes no state.
                                OurPrintf("************* Debug: ", FId.FontId, ",", FId.expand);
                            }
                        }
                    }
                } catch(Exception e) {
                    // The exception text is shown to the user, and enumeration stops because false
                    // is returned.
                    MessageBox.Show(e.ToString());
                    return false;
                }
            }
            // Copy output metafile data
            if (pData != System.IntPtr.Zero) {
                // PlayRecord takes a managed array, so the record bytes are copied out. A null
                // pData leaves pDataArr null.
                pDataArr = new byte[DataSize];
                Marshal.Copy(pData, pDataArr, 0, DataSize);
            }

            // Replaying keeps the memory DC's state, such as its clip region, in step with the
            // records already converted. PreProcess relies on that when it reads the clip.
            if(!played)Win32.PlayRecord(hMetaDC, type, flags, DataSize, pDataArr);
            RecNo++;
            return true;
        }
        /// <summary>
        /// Opens the bracket for one drawing record. Outside a path it writes "q", the current
        /// world transform and the DC's clip rectangle. Inside a path it writes only the transform,
        /// because state operators cannot appear there.
        /// </summary>
        internal bool PreProcess(bool UsableInPath)
        {
            pc.ClsPdfOut PdfOut = pPdf;

            //************************************************************************
            // "q" and "Q" can not be written in the 
            // Path definition(surrounded by 'm', 'l', 're', and so on.)
            //************************************************************************
            if (!WritingPath) {
                WritePdfText(PdfOut, "q ", false);
                PushState();
            }
            // The transform is written both inside and outside a path, which lets mapping changes
            // from earlier records take effect here.
            WriteWorldTransform();
            //*********************************************************************
            // some object's size does not follow the current transformation matrix
            //*********************************************************************
            if (!WritingPath) {
                String s;
                int width, height;
                IntPtr hRgn;
                COp.OP_POINT[] pPt = new COp.OP_POINT[2];
                // A 1x1 region serves only as the output handle. GetClipRgn returns 1 when the DC
                // has a clip region and 0 when it has none, in which case no clip is written.
                hRgn = Win32.CreateRectRgn(0, 0, 1, 1);
                if (Win32.GetClipRgn(hMetaDC, hRgn) == 1) {
                    // Passing a size of 0 returns the buffer size needed for the region data.
                    int iLen = Win32.GetRegionData(hRgn, 0, (IntPtr)0);
                    if (iLen > 0) {
                        IntPtr buf = Marshal.AllocCoTaskMem(iLen);
                        if (Win32.GetRegionData(hRgn, iLen, buf) > 0) {
                            // The region data starts with a header whose bounding rectangle begins
                            // at byte 16. Only that bounding box is used, so a complex clip region
                            // becomes a single rectangle.
                            int iOffset = 16;
                            IntPtr buf2 = (IntPtr)((long)buf + iOffset);
                            pc.StrRectangle rec = new pc.StrRectangle();
                            rec = (pc.StrRectangle)Marshal.PtrToStructure(buf2, typeof(pc.StrRectangle));
                            pPt[0].x = rec.BoundsLeft; pPt[0].y = rec.BoundsTop;
                            pPt[1].x = rec.BoundsRight; pPt[1].y = rec.BoundsBottom;
                            // The device-space bounds are mapped to logical units. Y is negated
                            // for PDF, with a negative height drawn downward from the top edge.
                            // For example, corners (100,50) and (300,250) give "100 -50 200 -200
                            // re".
                            DPtoLP(pPt, 2);
                            width = pPt[1].x - pPt[0].x;
                            height = pPt[1].y - pPt[0].y;
                            s = String.Format("{0} {1} {2} {3} re ", pPt[0].x, -pPt[0].y, width, -height);
                            WritePdfText(PdfOut, s, false);
                            // "W* n" sets an even-odd clip from the rectangle without painting it.
                            WritePdfText(PdfOut, "W* n ", true);
                        }
                        // The buffer is freed whether or not the second GetRegionData call
                        // succeeds. The region handle is deleted after this block in every case.
                        Marshal.FreeCoTaskMem(buf);
                    }
                }
                Win32.DeleteObject(hRgn);
            }
            return true;
        }
        /// <summary>
        /// Closes the bracket opened by PreProcess. It writes "Q" only outside a path, so
        /// WritingPath must have the same value here as in the matching PreProcess, or the q/Q
        /// counts drift apart.
        /// </summary>
        internal bool PostProcess()
        {
            pc.ClsPdfOut PdfOut = pPdf;
            if (!WritingPath) {
                WritePdfText(PdfOut, "Q", true);
                PopState();
            }
            return true;
        }
        /// <summary>
        /// Returns true only when the record pointer is non-null and DataSize is at least size
        /// bytes. For example, the clip-mode read needs DataSize &gt;= 4.
        /// </summary>
        private static bool RecordHolds(IntPtr pData, int DataSize, int size)
        {
            return pData != IntPtr.Zero && DataSize >= size;
        }
    }
}
