/*
 * Writes link annotation objects, status and flag accessors, and the helpers the metafile-to-PDF
 * converter shares: PDF color and matrix operators, queries of the GDI state selected into the
 * metafile device context, a fixed-depth state stack, and byte-order and checksum helpers. Every
 * DC query goes through GetMetaDC, which fetches the HDC from MetaGr once and caches it in
 * hMetaDC. DoWriteMatrix and PushState/PopState share CurSx, CurSy, CurTx and CurTy, so the undo
 * matrix written next always matches what was last applied or restored.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Win32;
namespace CalvoTia.PD
{
public partial class Pdn : COp
{
	/// <summary>
	/// Writes one annotation object per URL or internal-document link that already has an object
	/// number (obj &gt;= 0); other link types and unnumbered links are skipped. Always returns
	/// true.
	/// </summary>
	bool WriteHlinkObj()
	{	pc.ClsPdfOut	pPdf = this.pPdf;
		int		i;

		for (i = 0 ; i < TotalPdfLnks ; i++)
			{	if (PdfLnk[i].type != pc.PDF_LINK_TYPE.URL && PdfLnk[i].type != pc.PDF_LINK_TYPE.DOCINT)
					continue;
				if (PdfLnk[i].obj >= 0)
				{	BeginPdfObject2 (PdfLnk[i].obj);
					WritePdfText (pPdf, "<<", true);
					pPdf.indents += 2;
					WritePdfText (pPdf, "/Type /Annot /Subtype /Link /Border [0 0 0] /H /I ", true);

					{	string str;
						// The rectangle runs from (x, y) down to y - height, so x=50, y=700,
						// width=100, height=12 gives "/Rect [50 700 150 688]".
						str = string.Format ("/Rect [{0} {1} {2} {3}] ",
									PdfLnk[i].x,
									PdfLnk[i].y, 
									(PdfLnk[i].x + PdfLnk[i].width),
									(PdfLnk[i].y - PdfLnk[i].height));
						WritePdfText (pPdf, str, true);

						if (PdfLnk[i].type == pc.PDF_LINK_TYPE.DOCINT)
						{	int j;
							// An internal link resolves by finding an OLDLINK entry, other than
							// itself, whose url matches case-insensitively; that entry acts as the
							// named anchor whose page and position become the destination.
							for (j = 0 ; j < TotalPdfLnks ; j++)
							{	if (j == i || PdfLnk[j].type != pc.PDF_LINK_TYPE.OLDLINK)
								continue;
								if (string.Compare (PdfLnk[i].url, PdfLnk[j].url, true /* ignoreCase */) == 0)
										break;
							}
							
							if (j < TotalPdfLnks)	//--- anchor found ---
								str = string.Format ("/Dest [{0} /XYZ {1} {2} null ] ", PdfLnk[j].page, PdfLnk[j].x, PdfLnk[j].y);
							else			//--- anchor not defined ---
								str = string.Format ("/Dest [{0} /XYZ {1} {2} null ] ", PdfLnk[i].page, PdfLnk[i].x, PdfLnk[i].y);
							WritePdfText (pPdf, str, true);
						}
						else
						{	str = "/A <</S /URI /URI(" + EscapePdfString (PdfLnk[i].url) + ") >> ";
							WritePdfText (pPdf, str, true);
						}
					}
					pPdf.indents -= 2;
					WritePdfText (pPdf, ">>", true);
					EndPdfObject ();
				}
			}

		return true;
	}

	/// <summary>
	/// Prefixes backslash and both parentheses with a backslash, as PDF literal strings require;
	/// "a(b)" becomes "a\(b\)". Null yields an empty string, and all other characters pass through
	/// unchanged.
	/// </summary>
	private static string EscapePdfString (string s)
	{	if (s == null)
			return "";
		System.Text.StringBuilder sb = new System.Text.StringBuilder (s.Length);
		foreach (char c in s)
		{	if (c == '\\' || c == '(' || c == ')')
				sb.Append ('\\');
			sb.Append (c);
		}
		return sb.ToString ();
	}


	//-----------------
	//--- ERROR I/O ---
	//-----------------

	public int		PdcGetLastMessage (out string message, out string DebugMsg)
		{	message = LastMsgText;
			// The second text is fixed; only message and the returned code come from stored state.
			DebugMsg = "PDF Generation Error";
			return LastError;
		}
	public bool		PdcResetLastMessage ()
		{	LastError = 0;
			LastMsgText = "";
			return true;
		}

	//-----
	//-----
	//-----
	public int		PdcSetFlags (bool set, int flags)
		{	if (set)
				PdcFlags |= flags;
			else
				pc.ResetUintFlag (ref PdcFlags, flags); 
			// With set, the bits are ORed into PdcFlags; otherwise ResetUintFlag is applied to
			// them. Either way the whole resulting flag word is returned, not just the bits passed
			// in.
			return PdcFlags;
		}
		
	//-----
	//-----
	//-----

	internal int			MetaLogToWorldX (int val)
		{	COp.XFORM xm;
			xm = GetWorldTransform ();
			// Dividing by the world scale eM11 undoes horizontal scaling only: with eM11 = 2, a
			// value of 200 becomes 100. Translation and shear are ignored, and the result is
			// truncated toward zero.
			val = (int) (val / xm.eM11);
			return val;
		}
	internal int			MetaLogToWorldY (int val)
		{	COp.XFORM xm;
			xm = GetWorldTransform ();
			// Same as the X case, using the vertical scale eM22.
			val = (int) (val / xm.eM22);
			return val;
		}
	//-----
	//-----
	//-----

	internal bool DoWriteMatrix ()
	{	string	io_str;
		pc.ClsPdfOut		pPdf = this.pPdf;

		// Runs only when WriteMatrix marks the window/viewport mapping as changed; the flag is
		// cleared at the end, so repeated calls write nothing until it is set again.
		if (WriteMatrix)
		{	float		x_tx;
			float	x_ty;
			float	x_sx;
			float	x_sy;

			x_tx = VpOrgX - WinOrgX;
			x_ty = VpOrgY - WinOrgY;
			// Scale is viewport extent over window extent: VpExtX 200 and WinExtX 100 give 2.
			x_sx = (float) VpExtX / (float) WinExtX;
			x_sy = (float) VpExtY / (float) WinExtY;

			// A mapping already in effect is undone first, because cm concatenates rather than
			// replaces. The previous matrix [sx 0 0 sy tx -ty] has inverse [1/sx 0 0 1/sy -tx/sx
			// ty/sy], which is what is written here.
			if (CurSx != 1.0f || CurSy != 1.0f || CurTx != 0.0f || CurTy != 0.0f)
			{	float		io_tx;
				float		io_ty;

				io_tx = (float) CurTx / CurSx;
				io_ty = (float) CurTy / CurSy;

				io_str = string.Format ("{0} 0 0 {1} {2} {3} cm ",
								FloatToStr (1.0f / CurSx), FloatToStr (1.0f / CurSy),
								FloatToStr (-io_tx), FloatToStr (io_ty));
				WritePdfText (pPdf, io_str, true);
			}

			io_str = string.Format ("{0} 0 0 {1} {2} {3} cm ",
								FloatToStr (x_sx), FloatToStr (x_sy),
								FloatToStr (x_tx), FloatToStr (-x_ty));
			WritePdfText (pPdf, io_str, true);

			// Recording the applied values lets the next call undo exactly this matrix and lets
			// PushState save it.
			CurSx = x_sx;
			CurSy = x_sy;
			CurTx = x_tx;
			CurTy = x_ty;

			WriteMatrix = false;
		}

		return true;
	}


	internal bool WriteColor (uint color, bool IsForeground)
	{	byte		red;
		byte gren;
		byte blue;
		string io_fill;
		string io_str;
		pc.ClsPdfOut pPdf = this.pPdf;

		// Red sits in the low byte: 0x0000FF gives red 255, green 0, blue 0, written as "1.0 0.0
		// 0.0 rg" for a fill.
		red = (byte) ((color >> 0) & 0xFF);
		gren = (byte) ((color >> 8) & 0xFF);
		blue = (byte) ((color >> 16) & 0xFF);

		// RG sets the stroke color and rg the fill color.
		if (IsForeground)
			io_fill = "RG";
		else
			io_fill = "rg";

		// Pure black and pure white take short forms; other colors write each channel as
		// channel/255, so 128 gives about 0.502.
		if (red == 0 && gren == 0 && blue == 0)
		{	io_str = string.Format ("0 0 0 {0} ", io_fill);
			WritePdfText (pPdf, io_str, false);
		}
		else if (red == 255 && gren == 255 && blue == 255)
		{	io_str = string.Format ("1 1 1 {0} ", io_fill);
			WritePdfText (pPdf, io_str, false);
		}
		else
		{	if (red == 0)
				WritePdfText (pPdf, "0.0 ", false);
			else if (red == 255)
				WritePdfText (pPdf, "1.0 ", false);
			else
			{	io_str = string.Format ("{0} ", FloatToStr (red / 255.0f));
				WritePdfText (pPdf, io_str, false);
			}

			if (gren == 0)
				WritePdfText (pPdf, "0.0 ", false);
			else if (gren == 255)
				WritePdfText (pPdf, "1.0 ", false);
			else
			{	io_str = string.Format ("{0} ", FloatToStr (gren / 255.0f));
				WritePdfText (pPdf, io_str, false);
			}

			if (blue == 0)
				WritePdfText (pPdf, "0.0 ", false);
			else if (blue == 255)
				WritePdfText (pPdf, "1.0 ", false);
			else
			{	io_str = string.Format ("{0} ", FloatToStr (blue / 255.0f));
				WritePdfText (pPdf, io_str, false);
			}

			io_str = string.Format ("{0} ", io_fill);
			WritePdfText (pPdf, io_str, false);
		}

		return true;
	}


	//------------------
	//--- Brush/Pens ---
	//------------------

	internal pc.LOGBRUSH GetLogBrush (out bool IsNullBrush)
	{	pc.LOGBRUSH brush;
		brush = new pc.LOGBRUSH ();
		IntPtr br;

		// The current brush is read by swapping in the stock black brush. SelectObject returns the
		// old handle, which is inspected and then reselected, leaving the DC as it was.
		hMetaDC = GetMetaDC ();
		br = SelectObject (hMetaDC, COp.Win32.GetStockObject (COp.BLACK_BRUSH));	// needed to put the dc in proper state
		// The null result covers both the stock null brush and any brush styled BS_NULL or
		// BS_HOLLOW, so callers treat it as no fill.
		IsNullBrush = (br == COp.Win32.GetStockObject (COp.NULL_BRUSH));
		COp.Win32.GetObject (br, Marshal.SizeOf (brush), out brush);
		SelectObject (hMetaDC, br);

		if (brush.lbStyle == COp.BS_NULL || brush.lbStyle == COp.BS_HOLLOW)
			IsNullBrush = true;

		return brush;
	}
	internal pc.LOGPEN GetLogPen (out bool IsNullPen)
	{	int		x;
		// The end-cap style is discarded.
		return GetLogPen2 (out IsNullPen, out x);
	}
	internal pc.LOGPEN GetLogPen2 (out bool IsNullPen, out int EndCapStyle)
	{	pc.LOGPEN pen;
		pen = new pc.LOGPEN ();
		pc.EXTLOGPEN xpen;
		xpen = new pc.EXTLOGPEN ();
		IntPtr ne;

		hMetaDC = GetMetaDC ();
		ne = SelectObject (hMetaDC, COp.Win32.GetStockObject (COp.BLACK_PEN));	// needed to put the dc in proper state
		IsNullPen = (ne == COp.Win32.GetStockObject (COp.NULL_PEN));
		int	ret_val;
		// With a null buffer GetObject reports the size of the object's data. A size equal to
		// LOGPEN means a plain pen; anything else is read as an EXTLOGPEN.
		ret_val = COp.Win32.GetObject (ne, Marshal.SizeOf (pen), unchecked((IntPtr) 0));

		EndCapStyle = 0;
		if (ret_val == Marshal.SizeOf (pen))
			COp.Win32.GetObject (ne, Marshal.SizeOf (pen), out pen);
		else
		{
			ret_val = COp.Win32.GetObject (ne, Marshal.SizeOf(xpen), out xpen);
			uint xx;
			xx = xpen.elpWidth;
			int loc_x;
			loc_x = (int) xx;
			pen.lopnWidthY = loc_x;
			pen.lopnWidthX = loc_x;
			pen.lopnColor = xpen.elpColor;
			// Only the low four bits of the extended style are kept as the line style, and the
			// end-cap bits are returned separately.
			pen.lopnStyle = xpen.elpPenStyle & 0x0F;
			EndCapStyle = (int) xpen.elpPenStyle & COp.PS_ENDCAP_MASK;
		}

		// Widths of 0 or 1 are replaced by the logical length of one device unit, measured over
		// 100 units: if 100 device units map to 300 logical units, the width becomes about 3.
		if (pen.lopnWidthX == 0 || pen.lopnWidthX == 1)
		{	COp.OP_POINT []pt;
			pt = new COp.OP_POINT [2];
			int dx;
			pt[0].x = 0; pt[0].y = 0;
			pt[1].x = 100; pt[1].y = 100;
			DPtoLP (pt, 2);
			dx = Math.Abs (pt[1].x - pt[0].x);
			pen.lopnWidthX = MulDiv (dx, 1, 100);
		}

		// Reselecting the original pen leaves the DC unchanged.
		SelectObject (hMetaDC, ne );

		return pen;
	}
	internal bool LPtoDP (COp.OP_POINT[] pt, int count)
	{	hMetaDC = GetMetaDC ();
		return COp.Win32.LPtoDP (hMetaDC, pt, count);
	}
	internal bool DPtoLP (COp.OP_POINT[] pt, int count)
	{	hMetaDC = GetMetaDC ();
		return COp.Win32.DPtoLP (hMetaDC, pt, count);
	}
	//-------------
	//--- Fonts ---
	//-------------

	internal COp.LOGFONT GetLogFont ()
	{	COp.LOGFONT font;
		font = new COp.LOGFONT ();
		IntPtr fh;

		hMetaDC = GetMetaDC ();
		// Uses the same select-and-restore step as the brush query, with the stock system font, to
		// reach the current font handle.
		fh = SelectObject (hMetaDC, COp.Win32.GetStockObject (COp.SYSTEM_FONT));	// needed to put the dc in proper state
		COp.Win32.GetObject (fh, Marshal.SizeOf (font), out font);
		SelectObject (hMetaDC, fh );

		return font;
	}
	internal void GetTextExtentPoint (ushort[] ptr, int len, out COp.SIZE size)
	{	hMetaDC = GetMetaDC ();
		COp.Win32.GetTextExtentPoint (hMetaDC, ptr, len, out size);
	}

	internal COp.TEXTMETRIC GetTextMetric ()
	{	COp.TEXTMETRIC tm;
		tm = new COp.TEXTMETRIC ();
		hMetaDC = GetMetaDC ();
		COp.Win32.GetTextMetrics (hMetaDC, out tm);

		return tm;
	}

	internal COp.XFORM GetWorldTransform ()
	{	COp.XFORM xm;
		xm = new COp.XFORM ();
		hMetaDC = GetMetaDC ();
		COp.Win32.GetWorldTransform (hMetaDC, out xm);
		return xm;
	}

	internal int GetTextAlign ()
	{	int io_Align;
		hMetaDC = GetMetaDC ();
		io_Align = (int) COp.Win32.GetTextAlign (hMetaDC);
		return io_Align;
	}
	internal uint GetTextColor ()
	{	uint io_Align;
		hMetaDC = GetMetaDC ();
		io_Align = (uint) COp.Win32.GetTextColor (hMetaDC);
		return io_Align;
	}
	internal uint GetBkColor ()
	{	uint io_Align;
		hMetaDC = GetMetaDC ();
		io_Align = (uint) COp.Win32.GetBkColor (hMetaDC);
		return io_Align;
	}
	internal uint GetBkMode ()
	{	uint io_Align;
		hMetaDC = GetMetaDC ();
		io_Align = (uint) COp.Win32.GetBkMode (hMetaDC);
		return io_Align;
	}
	internal string GetTextFace ()
	{	char[] face = new char[33];
		hMetaDC = GetMetaDC ();
		// GetTextFace returns the number of characters copied; only that span is used, with
		// trailing nulls trimmed.
		int len = COp.Win32.GetTextFace (hMetaDC, 33, face);
		return new string (face, 0, len).TrimEnd ('\0');
	}
	/// <summary>
	/// Fetches the HDC from MetaGr only while hMetaDC is unset and then caches it; every DC query
	/// here calls this first.
	/// </summary>
	internal IntPtr GetMetaDC ()
	{	if (False (hMetaDC))
			hMetaDC = MetaGr.GetHdc();
		return hMetaDC;
	}


	/// <summary>
	/// Saves transform, path and clip state in slot StateCount. Only 50 slots exist; deeper pushes
	/// save nothing but still increment StateCount, so each PopState still pairs with its own
	/// PushState.
	/// </summary>
	internal bool PushState ()
	{	pc.ClsPdfOut		pPdf = this.pPdf;
		if (pPdf.StateCount >= 0 && pPdf.StateCount < 50)
		{	state[pPdf.StateCount] = new pc.ClsState ();
			state[pPdf.StateCount].sx = CurSx;
			state[pPdf.StateCount].sy = CurSy;
			state[pPdf.StateCount].tx = CurTx;
			state[pPdf.StateCount].ty = CurTy;
			state[pPdf.StateCount].PathFlag = PathFlag;
			state[pPdf.StateCount].PathWritten = PathWritten;
			state[pPdf.StateCount].WritingPath = WritingPath;
			state[pPdf.StateCount].PathEndWritten = PathEndWritten;
			state[pPdf.StateCount].xm = CurXm;
			state[pPdf.StateCount].StIntersectClipRect = IntersectClipRect;
			state[pPdf.StateCount].StClipRect = ClipRect;
		}
		pPdf.StateCount ++;
		return true;
	}

	internal bool PopState ()
	{	pc.ClsPdfOut		pPdf = this.pPdf;
		// Decrementing first makes the pop read the slot its matching push wrote. Pops beyond slot
		// 49 or below zero restore nothing: after 52 pushes, the first two of 52 pops leave state
		// unchanged.
		pPdf.StateCount --;
		if (pPdf.StateCount >= 0 && pPdf.StateCount < 50)
		{	CurSx = state[pPdf.StateCount].sx;
			CurSy = state[pPdf.StateCount].sy;
			CurTx = state[pPdf.StateCount].tx;
			CurTy = state[pPdf.StateCount].ty;
			PathFlag = state[pPdf.StateCount].PathFlag;
			PathWritten = state[pPdf.StateCount].PathWritten;
			WritingPath = state[pPdf.StateCount].WritingPath;
			PathEndWritten = state[pPdf.StateCount].PathEndWritten;
			CurXm = state[pPdf.StateCount].xm;
			IntersectClipRect = state[pPdf.StateCount].StIntersectClipRect;
			ClipRect = state[pPdf.StateCount].StClipRect;
		}

		return true;
	}

	internal uint TableCheckSum (byte[] pData, int off, int count)
	{	
		uint					sum;
		int				num_longs;
		int				i;

		sum = 0;
		// The count is rounded up to whole 4-byte words, so count 5 reads 2 words and up to 3
		// bytes past count are summed. off is passed by ref, so each MakeUint call moves it on.
		num_longs = ((count + 3) >> 2);
		for (i = 0 ; i < num_longs ; i ++)
		{	uint		val;
			val = pc.MakeUint (pData, ref off);
			sum += val;
		}	

		return (sum);
	} 
	int FixLong (int val)
	{	return (int) (FixLong ((uint) val));
	}
	/// <summary>
	/// Reverses byte order: 0x11223344 becomes 0x44332211. The int overload reuses this through an
	/// unsigned cast, so the sign bit moves like any other bit.
	/// </summary>
	uint FixLong (uint val)
	{	uint		ret_val = 0;
		ret_val |= (val & 0xFF000000) >> 24;
		ret_val |= (val & 0x00FF0000) >> 8;
		ret_val |= (val & 0x0000FF00) << 8;
		ret_val |= (val & 0x000000FF) << 24;
		return (ret_val);
	}
	short FixShort (short val)
	{	return (short) (FixShort ((ushort) val));
	}
	/// <summary>
	/// Swaps the two bytes: 0x1234 becomes 0x3412.
	/// </summary>
	ushort FixShort (ushort val)
	{
		ushort	ret_val = 0;
		ret_val |= (ushort) ((val & 0xFF00) >> 8);
		ret_val |= (ushort) ((val & 0x00FF) << 8);
		return (ret_val);
	}

	ushort GetGlyphIndex (IntPtr hDC, ushort chr)
	{	ushort [] ary = new ushort[1];
		ushort [] chr_ary = new ushort[1];
		chr_ary[0] = chr;
		// The result is preset to 0xFFFF, so that value comes back whenever the call throws or
		// does not fill the array.
		ary[0] = unchecked((ushort) -1);
		try
		{	COp.Win32.GetGlyphIndices (hDC, chr_ary, 1, ary, 1);
		}
		catch (Exception)	// print font not load
		{	return ary[0];
		}
		return ary[0];
	}

	internal void DispMetaRecType (EmfPlusRecordType id, bool WriteToPdf)
	{	string s = null;
		pc.ClsPdfOut	pPdf = this.pPdf;

		// With WriteToPdf, the record name and RecNo go into the content stream as a PDF %
		// comment, which has no visible effect; otherwise the name goes to OurPrintf.
		s = id.ToString ();

		if (WriteToPdf)
		{	WritePdfText (pPdf, " ", true);
			WritePdfText (pPdf, "%", false);
			WritePdfText (pPdf, s + " (" + RecNo.ToString() + ")", true);
		}
		else
			OurPrintf (s);
	}

	/// <summary>
	/// These forward their arguments unchanged to misc or CMisc.
	/// </summary>
	public bool OurPrintf (params object[] msg)
	{	return misc.OurPrintf (msg);
	}

	public bool LogPrintf (params object[] msg)
	{	return misc.LogPrintf (msg);
	}
	public static bool StcPrintf (params object[] msg)
	{	return CMisc.StcPrintf (msg);
	}
	
	}	//--- end of class ---
}	//--- end of namespace ---
