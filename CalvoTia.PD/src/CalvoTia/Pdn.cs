/*
 * Converts GDI bitmap transfers into PDF image objects, writes the bookmark outline tree, prefixes
 * relative link targets with a base path, and saves the cached PDF text to a file or a string.
 * WriteImage either fills a rectangle with the brush colour or builds scanlines for the image. To
 * build them it converts the source through GDI when needed, merges each pixel with the
 * destination through SetBitmapPixel for raster ops other than SRCCOPY, reuses an identical entry
 * in the shared pict table or deflates and appends a new one, and then emits a cm/Do pair naming
 * /img{idx}. WritePictObject later turns one pict entry into an image XObject with its palette and
 * compressed stream. PdcSave copies the leftover line buffer and then the text store through
 * PdcFarWrite, and the PdcGet methods wrap it.
 */
using System;
using System.IO;
using pc = CalvoTia.PD.PdfConstLib;

namespace CalvoTia
{
    namespace PD
    {
        public partial class Pdn : COp
        {
            #region Image
            /// <summary>
            /// Returns false only when the pict table cannot be enlarged. Every unsupported case
            /// returns true with nothing drawn: a non-zero usage value, an unhandled raster op, a
            /// GDI failure, or a brush flagged by GetLogBrush. Source coordinates are bitmap
            /// pixels. Destination coordinates are written with Y negated because page Y runs
            /// upward.
            /// </summary>
            internal unsafe bool WriteImage(int SrcX, int SrcY, int SrcWidth, int SrcHeight, int DestX, int DestY, int DestWidth,
                                          int DestHeight, IntPtr pInfoPtr, IntPtr pImagePtr, byte[] pImage, int dwRop, int iUsageSrc)
            {
                // Local alias for the shared PDF output state that all Write* helpers append to.
                pc.ClsPdfOut oPdf = this.pPdf;
                COp.BITMAPINFOHEADER pInfo = new COp.BITMAPINFOHEADER();
                string buf;
                int dwScanLineBytes;
                IntPtr pBitsCompressed = IntPtr.Zero;
                // Stays -1 until a matching or newly added pict entry is found. The final value
                // becomes the /img{idx} name in the Do operator.
                int idx = -1;
                int x;
                int ColorUsed;
                bool bFilter = false;
                pc.RGBQUAD[] pColor = null;
                // By default the image is one band: every source row is stored and the stored
                // height equals SrcHeight. Large palette images change both values further down.
                int ThreadNum = 1;
                int MaxPrimY = SrcHeight;
                int bitCount;
                int i, j, l;
                int off;
                int count;
                int scanlen;
                int red, green;
                // For raster ops that take no pattern, this stays default-constructed, so the
                // lbColor passed to SetBitmapPixel is zero.
                pc.LOGBRUSH logBrush = new pc.LOGBRUSH();
                bool bBrush;

                // Only these three raster ops use the current brush; every other op skips this
                // block.
                if (dwRop == COp.PATCOPY || dwRop == COp.PATINVERT || dwRop == COp.MERGECOPY)
                {
                    // Screen Brush
                    logBrush = this.GetLogBrush(out bBrush);

                    // When GetLogBrush sets bBrush, the call ends here with nothing written.
                    if (bBrush)
                        return true;

                    // PATCOPY needs no image: it sets the fill colour and fills the destination
                    // rectangle. With DestX=10, DestY=20, DestWidth=30 and DestHeight=40 this
                    // emits "10 -20 30 -40 re f ".
                    if (dwRop == COp.PATCOPY)
                    {
                        this.WriteColor(logBrush.lbColor, false);
                        buf = string.Format("{0} {1} {2} {3} re f ", DestX, -DestY, DestWidth, -DestHeight);
                        this.WritePdfText(oPdf, buf, false);
                        return true;
                    }

                    // The per-pixel combination takes a single lbColor, so only a solid brush lets
                    // PATINVERT or MERGECOPY continue.
                    if (logBrush.lbStyle != COp.BS_SOLID)
                        return true;
                }

                // Only a usage value of zero is processed; any other value leaves the method with
                // nothing drawn.
                if (iUsageSrc != 0)
                    return true;

                // Only these five ops go on to build an image. PATINVERT is not among them, so it
                // returns here.
                if (dwRop != COp.SRCCOPY && dwRop != COp.SRCPAINT && dwRop != COp.SRCAND && dwRop != COp.SRCINVERT &&
                    dwRop != COp.MERGECOPY)
                    return true;

                // Picture Picture

                this.SubPictId++;

                // When TerPictId is set, an existing entry with the same TerPict and SubPict pair
                // is reused without decoding the source again. SubPictId was just incremented, so
                // each call within one picture gets its own slot.
                if (this.TerPictId > 0)
                {
                    for (i = 0; i < this.TotalPicts; i++)
                    {
                        // Entries whose pMem is null are skipped, so only entries that were
                        // actually built can match.
                        if ((this.pict[i].pMem != null) && (this.pict[i].TerPict == this.TerPictId) &&
                            (this.pict[i].SubPict == this.SubPictId))
                        {
                            idx = i;
                            break;
                        }
                    }
                }

                // No reusable entry was found, so the header is read from unmanaged memory and the
                // pixels are extracted.
                if (idx < 0)
                {
                    /* Add a new picture */

                    // Image source data

                    pInfo = (COp.BITMAPINFOHEADER) System.Runtime.InteropServices.Marshal.PtrToStructure(pInfoPtr,
                                                                                                         typeof (
                                                                                                             COp.
                                                                                                             BITMAPINFOHEADER));

                    // At this point ColorUsed holds the header's original bit depth. The filter
                    // test and the banding test below both use it before it is reassigned.
                    ColorUsed = pInfo.biBitCount;

                    // Compressed sources cannot be read row by row here, so they go through GDI.
                    if (pInfo.biCompression != COp.BI_RGB)
                    {
                        bFilter = true;
                    }
                    // Depths other than 1, 2, 4, 8 and 24 (for example 16 or 32) are also
                    // converted through GDI.
                    if ((!bFilter) &&
                        (ColorUsed != 1 && ColorUsed != 2 && ColorUsed != 4 && ColorUsed != 8 && ColorUsed != 24))
                    {
                        bFilter = true;
                    }

                    // GDI conversion: a screen-compatible bitmap is filled with the source bits,
                    // and the header is rewritten to request 24-bit BI_RGB. GetDIBits is then
                    // called twice: with a null buffer so that it fills in biSizeImage, then with
                    // a buffer of that size to copy the pixels into a fresh pImage. Afterwards
                    // pInfo describes 24-bit data.
                    if (bFilter)
                    {
                        // Filter data via GDI
                        const int PLANES = 14;
                        const int BITSPIXEL = 12;

                        IntPtr GDC = COp.Win32.GetDC(IntPtr.Zero);
                        IntPtr hBmap;

                        // The screen's plane count and bits per pixel give CreateBitmap a format
                        // that SetDIBits can write into.
                        int planes = GetDeviceCaps(GDC, PLANES);
                        int bitsPixel = GetDeviceCaps(GDC, BITSPIXEL);

                        hBmap = COp.Win32.CreateBitmap(pInfo.biWidth, pInfo.biHeight, (UInt32) planes, (UInt32) bitsPixel, null);

                        // If the bitmap cannot be created, the image is skipped and the call still
                        // reports success.
                        if (IntPtr.Zero == hBmap)
                            return true;

                        // SetDIBits decodes the source bits, using the header at pInfoPtr, into
                        // the device bitmap.
                        if (False(COp.Win32.SetDIBits(GDC, hBmap, 0, (uint) pInfo.biHeight, pImagePtr, pInfoPtr, 0)))
                            return true;

                        // The row count is taken before the header fields are rewritten below.
                        uint lpScanlineCount = (uint) pInfo.biHeight;

                        // Requests uncompressed 24 bits per pixel. The size, resolution and
                        // colour-count fields are cleared so that GetDIBits fills them in for the
                        // new format.
                        pInfo.biPlanes = 1;
                        pInfo.biBitCount = 24;
                        pInfo.biCompression = COp.BI_RGB;
                        pInfo.biSizeImage = 0;
                        pInfo.biXPelsPerMeter = 0;
                        pInfo.biYPelsPerMeter = 0;
                        pInfo.biClrUsed = 0;
                        pInfo.biClrImportant = 0;

                        if (False(COp.Win32.GetDIBits(GDC, hBmap, 0, lpScanlineCount, null, ref pInfo, 0)))
                            return true;

                        // biSizeImage now holds the byte size of the 24-bit data reported by the
                        // first GetDIBits call.
                        int iSize = (int) pInfo.biSizeImage;

                        // The new array replaces the caller's pImage for the rest of this method;
                        // it is one byte longer than the reported size.
                        pImage = new byte[iSize + 1];

                        if (False(COp.Win32.GetDIBits(GDC, hBmap, 0, (uint) pInfo.biHeight, pImage, ref pInfo, 0)))
                            return true;

                        // The temporary bitmap is deleted once its pixels have been copied out.
                        DeleteObject(hBmap);

                        // Finished cleaning and assembling Data
                        COp.Win32.ReleaseDC(IntPtr.Zero, GDC);
                    }

                    // Building Picture Structure

                    bitCount = pInfo.biBitCount;

                    // Palette depths are stored as they are only for SRCCOPY; every other op
                    // produces 24-bit RGB through SetBitmapPixel. The banding branch applies only
                    // to palette SRCCOPY images whose source width and height both exceed 2000 and
                    // whose original depth is above 1.
                    if (!(bitCount >= 1 && bitCount <= 8 && dwRop == COp.SRCCOPY))
                    {
                        bitCount = 24;
                    }
                    else if (SrcWidth > 2000 && SrcHeight > 2000 && ColorUsed > 1)
                    {
                        // With SrcHeight 4500, ThreadNum = 4500/2000+1 = 3 and MaxPrimY = 4499/3+1
                        // = 1500. The SRCCOPY loops then skip two rows after each stored row, so
                        // 1500 rows are stored and the entry's height is 1500.
                        ThreadNum = SrcHeight/2000 + 1;
                        MaxPrimY = (SrcHeight - 1)/ThreadNum + 1;
                    }

                    // Bytes per output row, with no padding. A 100-pixel row takes (400+7)/8 = 50
                    // bytes at 4 bits and 300 bytes at 24 bits.
                    dwScanLineBytes = (SrcWidth*bitCount + 7)/8;

                    // Sized for every source row. When rows are skipped only part of it is filled,
                    // and off tracks how much.
                    byte[] pScanlineArea = new byte[dwScanLineBytes*SrcHeight];

                    // ColorUsed is now the depth of the data actually in pImage, which is 24 after
                    // a GDI conversion. It selects the copy branch below.
                    ColorUsed = pInfo.biBitCount;

                    // Only palette depths read a colour table. In a packed DIB the table follows
                    // the header directly, at pInfoPtr plus the header size.
                    if (ColorUsed > 0 && ColorUsed <= 8)
                    {
                        /* get color values */

                        pBitsCompressed = (IntPtr) (((long) pInfoPtr + System.Runtime.InteropServices.Marshal.SizeOf(pInfo)));

                        // The table has 2^depth entries (16 for 4 bits), raised to biClrImportant
                        // or biClrUsed when either is larger.
                        x = 1 << ColorUsed;

                        if (pInfo.biClrImportant > 0 && pInfo.biClrImportant > x)
                        {
                            x = (int) pInfo.biClrImportant;
                        }

                        if (pInfo.biClrUsed > 0 && pInfo.biClrUsed > x)
                        {
                            x = (int) pInfo.biClrUsed;
                        }

                        pColor = new pc.RGBQUAD[x];

                        // idx is borrowed as the loop counter here and is reset to -1 before the
                        // duplicate search.
                        for (idx = 0; idx < x; idx++)
                        {
                            // Reading from DIB table
                            pColor[idx] = new pc.RGBQUAD();
                            pColor[idx] = (pc.RGBQUAD) System.Runtime.InteropServices.Marshal.PtrToStructure(
                                (IntPtr) (((long) pBitsCompressed) + idx*System.Runtime.InteropServices.Marshal.SizeOf(pColor[idx])),
                                typeof (pc.RGBQUAD));
                        }
                    }

                    /* Build complete Scanlines in an area */

                    off = 0;

                    // Source scanlines are DWORD aligned
                    const int LongAlign = 4;

                    // Source rows are padded to 4 bytes. A 100-pixel 4-bit row needs 50 bytes and
                    // has a stride of 52; a 101-pixel 24-bit row needs 303 bytes and has a stride
                    // of 304.
                    int scaleValue = (pInfo.biBitCount*pInfo.biWidth + 7)/8;
                    scanlen = LongAlign*((scaleValue + LongAlign - 1)/LongAlign);

                    // count is the byte offset of row i in the bottom-up DIB, so row 0 is the last
                    // stored row. With biHeight 10 and i = 0, count = scanlen*9.
                    for (i /*SrcY */ = SrcY; i < (int) (SrcY + SrcHeight); i++)
                    {
                        // Pull down whole array
                        count = scanlen*(pInfo.biHeight - 1 - i);

                        // With no source bits, each pixel is formed from the destination pixel and
                        // the brush colour alone.
                        if (ColorUsed == 0) /* PatInvert doesn't need any data, on all other Rops disregard */
                        {
                            // red and green are reused here to carry the device x and y that
                            // SetBitmapPixel reads the destination pixel from.
                            for (j /*SrcX*/ = SrcX; j < SrcX + SrcWidth; j++)
                            {
                                red = DestX + (j - SrcX);
                                green = DestY + (i - SrcY);
                                off = this.SetBitmapPixel(pScanlineArea, off, red, green, 0, 0, 0, logBrush.lbColor, dwRop);
                            }
                        }

                        else if (ColorUsed > 0 && ColorUsed < 8)
                        {
                            // SRCCOPY copies the packed palette indexes unchanged, starting at the
                            // row's first byte and taking dwScanLineBytes bytes. The stored entry
                            // therefore keeps the source depth.
                            if (dwRop == COp.SRCCOPY)
                            {
                                for (x = 0; x < dwScanLineBytes; x++, count++)
                                {
                                    pScanlineArea[off] = (byte) pImage[count];
                                    off++;
                                }
                                // When banding is on, skipping ThreadNum-1 further rows keeps one
                                // row in each band.
                                if (ThreadNum > 1)
                                {
                                    i += ThreadNum - 1;
                                }
                            }
                            else
                            {
                                // Builds a mask of the low ColorUsed bits: 0x01 for 1 bit, 0x03
                                // for 2 bits, 0x0F for 4 bits.
                                byte mask = 0;
                                for (l = 0; l < ColorUsed; l++)
                                {
                                    mask = (byte) (mask + (1 << l));
                                }

                                /* byte now contains pixcount pixels for optimization */
                                int pixcount = 8/ColorUsed;

                                for (j /*SrcX */ = SrcX; j < SrcX + SrcWidth; j++)
                                {
                                    // The leftmost pixel sits in the high bits of its byte. At 4
                                    // bits with j = 5: pixcount is 2 and shift = (2-1-1)*4 = 0, so
                                    // the pixel is the low nibble of row byte 2.
                                    int shift = (pixcount - 1 - j%pixcount)*ColorUsed;
                                    x = (pImage[count + j/pixcount] >> shift) & mask;
                                    red = DestX + (j - SrcX);
                                    green = DestY + (i - SrcY);
                                    off = this.SetBitmapPixel(pScanlineArea, off, red, green, pColor[x].rgbRed, pColor[x].rgbGreen,
                                                              pColor[x].rgbBlue, logBrush.lbColor, dwRop);
                                }
                            }
                        }
                            /* Everything else needs to be converted anyway, calc offsets */
                        else if (8 == ColorUsed)
                        {
                            // 8-bit SRCCOPY also copies the index bytes unchanged, with the same
                            // band skipping.
                            if (dwRop == COp.SRCCOPY)
                            {
                                for (x = 0; x < dwScanLineBytes; x++, count++)
                                {
                                    pScanlineArea[off] = (byte) pImage[count];
                                    off++;
                                }
                                if (ThreadNum > 1)
                                {
                                    i += ThreadNum - 1;
                                }
                            }
                            else
                            {
                                for (j /*SrcX*/ = SrcX; j < SrcX + SrcWidth; j++)
                                {
                                    // At 8 bits each byte is one palette index, so byte j of the
                                    // row is pixel j.
                                    x = pImage[count + j];
                                    red = DestX + (j - SrcX);
                                    green = DestY + (i - SrcY);
                                    off = this.SetBitmapPixel(pScanlineArea, off, red, green, pColor[x].rgbRed, pColor[x].rgbGreen,
                                                              pColor[x].rgbBlue, logBrush.lbColor, dwRop);
                                }
                            }
                        }
                        else
                        {
                            // At 24 bits each pixel is a three-byte triple. For SRCCOPY the triple
                            // is written in reverse order, which turns the blue-green-red order of
                            // a DIB into red-green-blue.
                            const int shades = 8;
                            const int pixOpt = 4;

                            // l is the byte position within the source row, starting at the first
                            // selected pixel.
                            l = SrcX*3;

                            for (j = SrcX; j < SrcX + SrcWidth; j++)
                            {
                                byte pR = pImage[count + l];
                                l++;
                                byte pG = pImage[count + l];
                                l++;
                                byte pB = pImage[count + l];
                                l++;

                                if (dwRop == COp.SRCCOPY)
                                {
                                    pScanlineArea[off] = pB;
                                    off++;
                                    pScanlineArea[off] = pG;
                                    off++;
                                    pScanlineArea[off] = pR;
                                    off++;


                                    // Rounds each of the three bytes just written to the nearest
                                    // multiple of 8, with ties going up, and maps values from 251
                                    // upward to 255. This makes neighbouring shades equal: 99
                                    // becomes 96, 100 becomes 104, 250 becomes 248 and 252 becomes
                                    // 255.
                                    for (x = 0; x < 3; x++)
                                    {
                                        byte color = pScanlineArea[off - x - 1];

                                        if (color >= 255 - pixOpt)
                                        {
                                            pScanlineArea[off - x - 1] = 255;
                                            continue;
                                        }

                                        pScanlineArea[off - x - 1] = (byte) (((color + pixOpt)/(shades))*(shades));
                                    }
                                }
                                else
                                {
                                    // For the other ops, the three bytes are passed to
                                    // SetBitmapPixel as red, green and blue in the reversed order.
                                    red = DestX + (j - SrcX);
                                    green = DestY + (i - SrcY);
                                    off = this.SetBitmapPixel(pScanlineArea, off, red, green, pB, pG, pR, logBrush.lbColor, dwRop);
                                }
                            }
                        }
                    }

                    // Resets idx after its use as a loop counter, so -1 again means no match.
                    idx = -1;
                    /* See if this picture is already defined */

                    x = off;

                    // Looks for an identical picture already in the table. Candidates must have
                    // the same byte length, stored scanlines and a palette. Entries without a
                    // palette, which includes every 24-bit entry, are never matched.
                    for (i = 0; i < TotalPicts; i++)
                    {
                        if (pict[i].pMemSize != x || pict[i].pMem == null || pict[i].pColor == null)
                            continue;

                        for (j = 0; j < x; j++)
                        {
                            if (pict[i].pMem[j] != pScanlineArea[j])
                            {
                                break;
                            }
                        }
                        // j reaching x means every byte compared equal, so the earlier entry is
                        // reused and no new object is added.
                        if (j == x)
                        {
                            idx = i;
                            break;
                        }
                    }

                    /* if not found, add this new picture */
                    if (idx < 0)
                    {
                        // Compress the Scanline
                        int dwDestLen;
                        byte[] bAddr;

                        // Deflates the first x filled bytes; dwDestLen receives the compressed
                        // length that is later written as /Length.
                        bAddr = SsDeflate(pScanlineArea, x, out dwDestLen, true);
                        int size = TotalPicts;
                        // When the table is full, it grows by about a quarter (MulDiv(40,5,4)
                        // gives 50), or by 10 when that gives no growth, as happens for 0 or small
                        // sizes. One extra slot is allocated beyond newSize.
                        if (size >= MaxPicts)
                        {
                            int newSize = MulDiv(MaxPicts, 5, 4);
                            if (newSize <= size)
                            {
                                newSize = size + 10;
                            }
                            if (null == pict)
                            {
                                pict = new pc.ClsPdfPict[newSize + 1];
                            }
                            else
                            {
                                pict = ReAlloc(pict, newSize + 1);
                            }

                            if (pict == null)
                            {
                                // Error 23 is reported and the call returns false. This is the
                                // only failing result of WriteImage.
                                PrintError(23, "DoStretchDiBits");
                                return false;
                            }

                            // Set newsize
                            MaxPicts = newSize;
                        }

                        pict[TotalPicts] = new pc.ClsPdfPict();
                        pict[TotalPicts].pStream = bAddr;
                        pict[TotalPicts].len = dwDestLen;
                        // The uncompressed scanlines and their length are kept so that later calls
                        // can compare against this entry byte by byte.
                        pict[TotalPicts].pMem = pScanlineArea;
                        pict[TotalPicts].pMemSize = x;
                        pict[TotalPicts].width = SrcWidth;
                        // The height equals SrcHeight unless banding reduced the number of stored
                        // rows.
                        pict[TotalPicts].height = MaxPrimY;
                        pict[TotalPicts].BitCount = bitCount;
                        pict[TotalPicts].TerPict = TerPictId;
                        pict[TotalPicts].SubPict = SubPictId;
                        // A palette is attached only for stored depths 1 to 8; 24-bit entries keep
                        // a null pColor.
                        if (bitCount > 0 && bitCount <= 8)
                        {
                            pict[TotalPicts].pColor = pColor;
                        }
                        // -1 marks that no PDF object has been written for this entry yet.
                        pict[TotalPicts].obj = -1;

                        // idx must be taken before TotalPicts is incremented, so that it names the
                        // slot just filled.
                        idx = TotalPicts;

                        TotalPicts++;
                    }
                }

                // Maps the unit image square onto the destination rectangle: the scale is the
                // width and height, and the translation is the lower-left corner in flipped
                // coordinates. For 10, 20, 30, 40 this emits "30 0 0 40 10 -60 cm".
                buf = string.Format("{0} 0 0 {1} {2} {3} cm ", DestWidth, DestHeight, (int) DestX, (int) -(DestY + DestHeight));
                this.WritePdfText(oPdf, buf, false);
                // Draws the XObject by the same img{idx} name that WritePictObject writes into the
                // image dictionary.
                buf = string.Format("/img{0} Do ", (int) idx);
                this.WritePdfText(oPdf, buf, false);
                return true;
            }
            #endregion

            #region Page

            /// <summary>
            /// Writes one combined pixel as three bytes at off and returns the advanced offset. The
            /// destination colour is read from hMetaDC at (x, y), and the bytes are stored in the
            /// order of the red, green and blue arguments. Ops not listed below write nothing but
            /// still run the rounding loop over the three bytes before off.
            /// </summary>
            internal int SetBitmapPixel(byte[] pMem, int off, int x, int y, byte red, byte green, byte blue, UInt32 PatColor, int dwRop)
            {
                // GetPixel returns a COLORREF, which keeps red in the low byte, then green, then
                // blue.
                UInt32 pxc = COp.Win32.GetPixel(this.hMetaDC, x, y);
                byte r_dest = (byte) ((pxc) & 0xFF);
                byte g_dest = (byte) ((pxc >> 8) & 0xFF);
                byte b_dest = (byte) ((pxc >> 16) & 0xFF);

                // Despite its name, bitCount here is only the rounding step of 8 used by the loop
                // at the end.
                byte bitCount = 8;
                int pixOpt = 4;

                // SRCPAINT sets a bit in the result when either the destination or the source has
                // it.
                if (dwRop == COp.SRCPAINT)
                {
                    // Or: source or destination
                    pMem[off] = (byte) (r_dest | red);
                    off++;
                    pMem[off] = (byte) (g_dest | green);
                    off++;
                    pMem[off] = (byte) (b_dest | blue);
                    off++;
                }
                else if (dwRop == COp.SRCAND)
                {
                    // And: source and destination
                    pMem[off] = (byte) (r_dest & red);
                    off++;
                    pMem[off] = (byte) (g_dest & green);
                    off++;
                    pMem[off] = (byte) (b_dest & blue);
                    off++;
                }
                else if (dwRop == COp.SRCINVERT)
                {
                    // Xor: source or destination
                    pMem[off] = (byte) (r_dest ^ red);
                    off++;
                    pMem[off] = (byte) (g_dest ^ green);
                    off++;
                    pMem[off] = (byte) (b_dest ^ blue);
                    off++;
                }
                else if (dwRop == COp.PATINVERT)
                {
                    // Xor: pattern and destination
                    // PatColorisn't provided by the image itself, might be fiddly

                    byte r_pat, g_pat, b_pat;

                    // The brush colour is also a COLORREF, so it is split the same way as the
                    // destination pixel.
                    r_pat = (byte) (PatColor & 0xFF);
                    g_pat = (byte) ((PatColor >> 8) & 0xFF);
                    b_pat = (byte) ((PatColor >> 16) & 0xFF);

                    pMem[off] = (byte) (r_dest ^ r_pat);
                    off++;
                    pMem[off] = (byte) (g_dest ^ g_pat);
                    off++;
                    pMem[off] = (byte) (b_dest ^ b_pat);
                    off++;
                }
                else if (dwRop == COp.MERGECOPY)
                {
                    // Xor: source with pattern
                    // PatColorisn't provided by the image itself, might be fiddly

                    byte r_pat, g_pat, b_pat;

                    r_pat = (byte) (PatColor & 0xFF);
                    g_pat = (byte) ((PatColor >> 8) & 0xFF);
                    b_pat = (byte) ((PatColor >> 16) & 0xFF);

                    pMem[off] = (byte) (red ^ r_pat);
                    off++;
                    pMem[off] = (byte) (green ^ g_pat);
                    off++;
                    pMem[off] = (byte) (blue ^ b_pat);
                    off++;
                }

                // Increm of shades on every pixel
                for (int tokenRed = 0; tokenRed < 3; tokenRed++)
                {
                    // Same rounding as the 24-bit copy path: 37 becomes 40, and anything from 251
                    // upward becomes 255.
                    byte color = pMem[off - tokenRed - 1];

                    if (color >= 255 - pixOpt)
                    {
                        pMem[off - tokenRed - 1] = 255;
                        continue;
                    }

                    pMem[off - tokenRed - 1] = (byte) (((color + pixOpt) / bitCount) * (bitCount));
                }

                // The caller passes this offset back in for the next pixel, so the rows are filled
                // contiguously.
                return off;
            }

            #endregion

            #region Image
            /// <summary>
            /// Writes pict[idx] as a new image XObject and returns its object number. Palette
            /// entries become an Indexed DeviceRGB colour space; all others are 8 bits per
            /// component DeviceRGB. Both forms use the FlateDecode stream produced by SsDeflate.
            /// </summary>
            internal int WritePictObject(int idx)
            {
                pc.ClsPdfOut oPdf = this.pPdf;

                int obj = 0;
                int i;

                // Begin Pict object
                obj = this.BeginPdfObject();

                // The image dictionary
                this.WritePdfText(oPdf, "<<", true);
                // Dictionary lines are indented by two while they are written; the indent is
                // restored before the closing >>.
                oPdf.indents += 2;

                // The Indexed form needs a palette. A BitCount from 1 to 8 without pColor falls
                // back to the DeviceRGB form.
                if (pict[idx].BitCount >= 1 && pict[idx].BitCount <= 8 && pict[idx].pColor != null)
                {
                    int count;
                    string buf;

                    // The lookup table always has 2^BitCount entries. At 4 bits that gives hival
                    // 15 and a 48-byte table.
                    count = 1 << this.pict[idx].BitCount;

                    buf = string.Format("/Type/XObject/Subtype/Image/Name/img{0}/BitsPerComponent {1} /ColorSpace [/Indexed /DeviceRGB {2} ",
                                   idx, this.pict[idx].BitCount, count - 1);

                    this.WritePdfText(oPdf, buf, false);

                    // With encryption on, the table is packed into red-green-blue bytes, encrypted
                    // with this object's number and generation 0, and written as a hex string.
                    if (this.encrypt)
                    {
                        int len = count*3;
                        int pI;
                        byte[] pR = new byte[len];

                        pI = 0;
                        for (i = 0; i < count; i++)
                        {
                            pR[pI] = pict[idx].pColor[i].rgbRed;
                            pI++;
                            pR[pI] = pict[idx].pColor[i].rgbGreen;
                            pI++;
                            pR[pI] = pict[idx].pColor[i].rgbBlue;
                            pI++;
                        }
                        enc.EncryptString(pR, len, (uint) obj, 0);
                        this.WritePdfHexString(pR, len);
                    }
                    else
                    {
                        // Without encryption, each palette byte is written as hex inside angle
                        // brackets.
                        this.WritePdfText(oPdf, "<", false);

                        for (i = 0; i < count; i++)
                        {
                            // Write hex value
                            this.PutPdfHexChar(oPdf, (char) this.pict[idx].pColor[i].rgbRed);
                            this.PutPdfHexChar(oPdf, (char) this.pict[idx].pColor[i].rgbGreen);
                            this.PutPdfHexChar(oPdf, (char) this.pict[idx].pColor[i].rgbBlue);
                        }

                        this.WritePdfText(oPdf, ">", false);
                    }

                    this.WritePdfText(oPdf, "]", false);

                    // /Length is the compressed size recorded when the entry was created, not the
                    // raw scanline size.
                    buf = string.Format("/Width {0}/Height {1}/Length {2}/Filter [/FlateDecode]", pict[idx].width, pict[idx].height, pict[idx].len);
                    this.WritePdfText(oPdf, buf, true);
                }
                else
                {
                    string buf = "/Type/XObject/Subtype/Image/Name/img{0}/BitsPerComponent 8/ColorSpace/DeviceRGB/Width {1}/Height {2}/Length {3}/Filter [/FlateDecode]";
                    buf = string.Format(buf, idx, this.pict[idx].width, this.pict[idx].height, this.pict[idx].len);

                    this.WritePdfText(oPdf, buf, true);
                }

                // Resume and End Pict writing
                oPdf.indents -= 2;
                this.WritePdfText(oPdf, ">>", true);
                this.WritePdfTextCrLf(oPdf, "stream", true);

                // Indentation is cleared before the raw stream bytes are written.
                oPdf.indents = 0;

                int len2 = this.pict[idx].len;
                byte[] pData = this.pict[idx].pStream;
                // Encryption of the stream also uses this object's number. It is skipped for empty
                // streams.
                if (this.encrypt && len2 > 0)
                    enc.EncryptString(pData, len2, (uint) obj, 0);

                // Each stream byte is written as one char.
                for (i = 0; i < len2; i++)
                    this.PutPdfChar(oPdf, (char) pData[i]);

                this.FlushPdfResource(oPdf);

                this.WritePdfText(oPdf, "endstream", true);

                this.EndPdfObject();

                return obj;
            }
            #endregion

            #region Doc Management
            /// <summary>
            /// Narrows each char of the saved PDF text to one byte; the cast keeps only the low 8
            /// bits. An empty result means DrawEval or PdcSave failed.
            /// </summary>
            internal byte[] PdcGetBytes()
            {
                byte[] image;
                int i, len;
                string PdcData = this.PdcGetData();
                len = PdcData.Length;
                image = new byte[len];
                for (i = 0; i < len; i++)
                    image[i] = (byte) PdcData[i];
                return image;
            }

            /// <summary>
            /// Passing a null file name makes PdcSave collect the output into a string.
            /// </summary>
            internal string PdcGetData()
            {
                string data = "";

                // When DrawEval fails, nothing is saved and an empty string comes back.
                if (!this.DrawEval())
                    return "";

                if (this.PdcSave(null, out data))
                    return data;

                return "";
            }

            /// <summary>
            /// Same checks as PdcGetData, but the output goes to the named file. Returns false when
            /// DrawEval or the save fails.
            /// </summary>
            public bool PdcSaveFile(string OutFile)
            {
                if (!this.DrawEval())
                    return false;

                string data;
                return this.PdcSave(OutFile, out data);
            }

            /// <summary>
            /// Without caching, the open output file is flushed and closed, and the method returns
            /// true with empty OutData. With caching, the leftover line buffer is written first,
            /// followed by the text store, to either a new file or a char buffer sized exactly to
            /// both.
            /// </summary>
            internal bool PdcSave(string OutFile, out string OutData)
            {
                int OutBufPos = 0;
                BinaryWriter outFile = null;
                char[] pOutBuf = null;
                bool ToBuffer = (null == OutFile);
                int MaxBufLen = 0;
                pc.ClsPdfOut oPdf = this.pPdf;

                OutData = "";

                // This branch returns before any data is copied, so OutData stays empty even in
                // buffer mode.
                if (!this.PropDoCaching)
                {
                    if (oPdf.oFile != null)
                    {
                        this.FlushPdfLine(oPdf);
                        oPdf.oFile.Close();
                        oPdf.oFile = null;
                    }

                    return true;
                }

                // In file mode, an empty name returns true with nothing written.
                if (!ToBuffer && (null == OutFile || OutFile.Length == 0))
                    return true;

                if (ToBuffer)
                {
                    // The buffer holds exactly the two sources, so the bounds check in PdcFarWrite
                    // cannot fail for them.
                    MaxBufLen = oPdf.TextLen + oPdf.BufIndex;
                    pOutBuf = new char[MaxBufLen];
                }
                else
                {
                    // Any existing file is deleted first, because CreateNew throws when the file
                    // already exists.
                    if (File.Exists(OutFile))
                        File.Delete(OutFile);

                    try
                    {
                        FileStream f = new FileStream(OutFile, FileMode.CreateNew);
                        outFile = new BinaryWriter(f);
                    }
                    catch (Exception)
                    {
                        // An exception while opening the file turns into a false result.
                        return false;
                    }
                }



                // cache left over iof the buffer
                if (oPdf.BufIndex > 0 && !this.PdcFarWrite(ToBuffer, outFile, pOutBuf, ref OutBufPos, MaxBufLen, new string(oPdf.buf, 0, oPdf.BufIndex)))
                    return false;

                // cache left over of the text store
                if (oPdf.TextLen > 0 && !this.PdcFarWrite(ToBuffer, outFile, pOutBuf, ref OutBufPos, MaxBufLen, new string(oPdf.text, 0, oPdf.TextLen)))
                    return false;

                // OutData is built from only the chars actually written, as counted by OutBufPos.
                if (ToBuffer)
                {
                    MaxBufLen = OutBufPos;
                    OutData = new string(pOutBuf, 0, MaxBufLen);
                }
                else
                {
                    outFile.Close();
                }
                return true;
            }

            // INTERNAL

            internal bool PdcFarWrite(bool ToBuffer, BinaryWriter OutFile, char[] OutBuf, ref int BufPos, int MaxBufLen, string InBuf)
            {
                // Appends InBuf to the file or to the buffer and advances BufPos by its length in
                // both modes. In file mode each char is narrowed to a single byte; in buffer mode
                // the write is refused when it would pass MaxBufLen.
                int i, len;
                len = InBuf.Length;
                if (!ToBuffer)
                {
                    try
                    {
                        for (i = 0; i < len; i++)
                            OutFile.Write((byte) InBuf[i]);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    // With BufPos 10, MaxBufLen 20 and 15 chars, 25 > 20, so nothing is copied and
                    // false is returned.
                    if ((BufPos + len) > MaxBufLen)
                    {
                        return false;
                    }

                    for (i = 0; i < len; i++)
                        OutBuf[BufPos + i] = InBuf[i];
                }
                // BufPos is also advanced in file mode, so it counts the bytes written there too.
                BufPos += len;
                return true;
            }
            #endregion

            #region Internal Links
            /// <summary>
            /// Writes the outline root followed by one object per bookmark, and returns the root's
            /// object number. Every reference assumes BeginPdfObject hands out consecutive numbers,
            /// so bookmark j is object obj+j+1 and the root itself is obj+0. Bookmark levels are
            /// adjusted in place as the objects are written.
            /// </summary>
            private int WriteOutlineObj()
            {
                pc.ClsPdfOut oPdf = this.pPdf;

                int i, j;
                int obj = -1;
                int Nr = 0;

                // Entries before the first top-level bookmark are each lowered by one level, and
                // the very first is forced to 0. Levels [2,3,0] become [0,2,0].
                for (i = 0; i < TotalPdfBkms; i++)
                {
                    if (PdfBkm[i].level == 0)
                    {
                        break;
                    }
                    PdfBkm[i].level--;

                    if (i == 0)
                        PdfBkm[i].level = 0;
                }

                // Main Outline entry
                obj = this.BeginPdfObject();

                // outlines dictionary
                this.WritePdfText(oPdf, "<<", true);
                oPdf.indents += 2;

                // Link to subentries
                for (i = 0; i < TotalPdfBkms; i++)
                    if (PdfBkm[i].level == 0)
                    {
                        break;
                    }

                // i is the index of the first top-level entry; if there is none, it equals
                // TotalPdfBkms.
                string buf = "/First {0} 0 R";
                buf = string.Format(buf, obj + i + 1);
                this.WritePdfText(oPdf, buf, true);

                // Scans backward for the last top-level entry; if there is none, i ends at -1,
                // which points at the root itself.
                for (i = TotalPdfBkms - 1; i >= 0; i--)
                    if (PdfBkm[i].level == 0)
                    {
                        break;
                    }

                buf = "/Last {0} 0 R";
                buf = string.Format(buf, obj + i + 1);
                this.WritePdfText(oPdf, buf, true);

                // /Count on the root is the number of top-level entries, written as a positive
                // value.
                Nr = 0;
                for (i = 0; i < TotalPdfBkms; i++)
                    if (PdfBkm[i].level == 0)
                        Nr++;

                buf = "/Count {0}";
                buf = string.Format(buf, Nr);
                this.WritePdfText(oPdf, buf, true);

                oPdf.indents -= 2;
                this.WritePdfText(oPdf, ">>", true);
                this.EndPdfObject();

                // BeginPdfObject is called once per bookmark in index order, which keeps each
                // bookmark's object number equal to obj+j+1.
                for (j = 0; j < TotalPdfBkms; j++)
                {
                    int lbj = this.BeginPdfObject();

                    WritePdfText(oPdf, "<<", true);
                    oPdf.indents += 2;

                    // internal entries
                    int level = PdfBkm[j].level;

                    // The title is written with this bookmark's own object number.
                    WritePdfDictU("Title", PdfBkm[j].name, 0, true, lbj);

                    this.FlushPdfLine(oPdf);

                    int page = PdfBkm[j].page;

                    buf = "/Dest [ {0} 0 R /XYZ 0 {1} null ]";
                    // The destination is the page's object with left 0, top at the bookmark's y,
                    // and a null zoom.
                    buf = string.Format(buf, oPdf.pPageObj[page], PdfBkm[j].y);
                    this.WritePdfText(oPdf, buf, true);

                    // Parent
                    int parent;

                    // The parent is the nearest earlier entry one level up. A top-level entry, or
                    // one with no such entry, gets -1, and obj+(-1)+1 resolves to the root.
                    if (level == 0)
                    {
                        parent = -1;
                    }
                    else
                    {
                        int k;
                        for (k = j - 1; k >= 0; k--)
                            if (PdfBkm[k].level == level - 1)
                            {
                                break;
                            }
                        parent = k;
                    }
                    buf = "/Parent {0} 0 R";
                    buf = string.Format(buf, obj + parent + 1);
                    WritePdfText(oPdf, buf, true);

                    // child, if any
                    if ((j + 1) < TotalPdfBkms && PdfBkm[j + 1].level > level)
                    {
                        // Before the children are linked, the deeper entries directly after j are
                        // pulled up until an entry at level+1 is reached, and the first is forced
                        // to level+1. For a level 0 entry followed by levels [3,2,1], the result
                        // is [1,1,1].
                        for (i = j + 1; i < TotalPdfBkms; i++)
                        {
                            if (PdfBkm[i].level == level + 1)
                            {
                                break;
                            }
                            PdfBkm[i].level--;

                            if (i == j + 1)
                                PdfBkm[i].level = level + 1;
                        }
                    }

                    int first;
                    int last;
                    // The first child is always the next entry. The last child is found by running
                    // to the end of the deeper subtree and then stepping back to its last entry at
                    // level+1.
                    if ((j + 1) < TotalPdfBkms && PdfBkm[j + 1].level > level)
                    {
                        first = j + 1;
                        buf = "/First {0} 0 R";
                        buf = string.Format(buf, obj + first + 1);
                        WritePdfText(oPdf, buf, true);

                        for (i = j + 1; i < TotalPdfBkms; i++)
                            if (!(PdfBkm[i].level > level))
                            {
                                break;
                            }
                        i--;

                        for (; i > j; i--)
                            if (PdfBkm[i].level == level + 1)
                            {
                                break;
                            }

                        last = i;

                        buf = "/Last {0} 0 R";
                        buf = string.Format(buf, obj + last + 1);
                        WritePdfText(oPdf, buf, true);

                        // number of entries
                        Nr = 0;
                        // Counts only the unbroken run of level+1 entries right after j; a deeper
                        // grandchild stops the count. The value is written negative, which marks
                        // the item as closed in a PDF outline.
                        for (i = j + 1; i < TotalPdfBkms; i++)
                        {
                            if (!(PdfBkm[i].level == level + 1))
                            {
                                break;
                            }
                            Nr++;
                        }

                        buf = "/Count {0}";
                        buf = string.Format(buf, -Nr);
                        WritePdfText(oPdf, buf, true);
                    }

                    // Prev
                    int prev = -1;

                    // The previous sibling is the nearest earlier entry at the same level. A
                    // shallower entry stops the search, since it belongs to another parent.
                    if (j > 0)
                        for (i = j - 1; i >= 0; i--)
                        {
                            if (PdfBkm[i].level == level)
                            {
                                prev = i;
                                break;
                            }
                            if (PdfBkm[i].level < level)
                            {
                                break;
                            }
                        }

                    if (prev >= 0)
                    {
                        buf = "/Prev {0} 0 R";
                        buf = string.Format(buf, obj + prev + 1);
                        WritePdfText(oPdf, buf, true);
                    }

                    // Next
                    int next = -1;

                    // The next sibling is found the same way, scanning forward and stopping at a
                    // shallower entry.
                    if ((j + 1) < TotalPdfBkms)
                    {
                        for (i = j + 1; i < TotalPdfBkms; i++)
                        {
                            if (this.PdfBkm[i].level == level)
                            {
                                next = i;
                                break;
                            }
                            if (PdfBkm[i].level < level)
                            {
                                break;
                            }
                        }
                    }

                    if (next >= 0)
                    {
                        buf = "/Next {0} 0 R";
                        buf = string.Format(buf, obj + next + 1);
                        WritePdfText(oPdf, buf, true);
                    }

                    oPdf.indents -= 2;
                    WritePdfText(oPdf, ">>", true);
                    this.EndPdfObject();
                }

                // The caller receives the root object number to reference the outline tree.
                return obj;
            }
            #endregion

            #region Hyperlink Management

            // prefixes a relative file link with the optional Link Base string
            private bool SetLinkBase(int idx)
            {
                string tmp = "";
                int i, len;
                char cs = '\\';
                // With no base set there is nothing to prefix.
                if (0 == LinkBase.Length)
                    return true;


                if (PdfLnk[idx].type != 0)
                    return true;

                tmp = PdfLnk[idx].url;

                len = tmp.Length;
                if (0 == len)
                    return true;

                // Link Base is valid only for relative file links, let http wander
                if (0 == tmp.IndexOf("http://"))
                    return true;

                if (0 == tmp.IndexOf("https://"))
                    return true;

                if (0 == tmp.IndexOf("www."))
                    return true;

                if (0 == tmp.IndexOf("file://"))
                    return true;

                // Another absolute path
                if (tmp[0] == '\\')
                    return true;

                // Drive letter for absolute path
                for (i = 0; i < len; i++)
                {
                    if (':' == tmp[i])
                        return true;
                }

                // Default sep
                if (0 == this.LinkBase.IndexOf("http://"))
                    cs = '/';

                if (0 == this.LinkBase.IndexOf("https://"))
                    cs = '/';

                if (0 == this.LinkBase.IndexOf("www."))
                    cs = '/';


                // Fill in the dir path
                this.PdfLnk[idx].url = this.LinkBase;

                // Set the left over chars
                len = this.PdfLnk[idx].url.Length;
                if (0 == len)
                    return true;

                // A separator is added only when neither the base end nor the relative start
                // already has one. With base "docs" and link "a.pdf", the result is "docs\a.pdf".
                if (this.PdfLnk[idx].url[len - 1] != cs && tmp[0] != cs)
                {
                    this.PdfLnk[idx].url += cs;
                    len = this.PdfLnk[idx].url.Length;
                }

                this.PdfLnk[idx].url += tmp;

                return true;
            }
            #endregion
        }
    }
}
