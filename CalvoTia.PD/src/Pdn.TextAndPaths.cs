/*
 * Converts EMF text-output, path-painting and polygon records into PDF content-stream operators
 * written to the shared PDF output. DoExtTextOut reads a text record, measures it, and either
 * writes a byte string or converts the characters to glyph indices through the Win32
 * character-placement API. It then writes an optional background rectangle, a text object with
 * font, color and placement, and underline or strike-out lines. The three path methods paint a
 * path that earlier records built, using the current pen and brush. DoPolygon writes the point
 * list and paints it only when no path is being recorded.
 */
using System;

namespace CalvoTia.PD
{
	public partial class Pdn : COp
	{
		internal bool DoExtTextOut(System.Drawing.Imaging.EmfPlusRecordType type, int DataSize, System.IntPtr pData)
		{
			// Copies the fixed part of the record; offString and offDx are byte offsets from the
			// record start, so each is reduced by headerSize because pData begins after the 8-byte
			// type/size header.
			pc.StrExtTextOut rec = (pc.StrExtTextOut)System.Runtime.InteropServices.Marshal.PtrToStructure(pData, typeof(pc.StrExtTextOut));
			int stringOffset = (int)rec.offString;
			int options = (int)rec.fOptions;
			int count = (int)rec.nChars;
			bool useGlyphs = false;
			byte[] textBytes = null;
			ushort[] glyphs = null;
			COp.LOGFONT logFont;
			int textWidth = 0;
			string s;
			pc.ClsPdfOut pdf = pPdf;
			COp.TEXTMETRIC tm;
			uint color;
			int fontFileIndex = -1;
			bool flipped;
			bool singleByte = true;
			bool placeEachChar = false;
			int headerSize = 8;
			int offset;
			int extraSpace = 0;
			bool rightToLeft = false;

			// A negative count ends the record without output; like every exit of this method, it
			// still reports true.
			if (count < 0)
			{
				return true;
			}
			offset = (int)rec.offDx - headerSize;
			// Bounds-checks the per-character advance array before copying it, e.g. DataSize 100
			// with offset 60 allows at most 10 ints.
			if (!IsRangeInRecord(DataSize, offset, (long)count * sizeof(int)))
			{
				return true;
			}
			System.IntPtr dxPtr = (System.IntPtr)(pData.ToInt64() + offset);
			int[] dx = new int[count];
			System.Runtime.InteropServices.Marshal.Copy(dxPtr, dx, 0, count);
			// textWidth is the sum of all advances and later sets the alignment shift, background
			// width and underline length.
			for (int i = 0; i < count; i++)
			{
				textWidth += dx[i];
			}

			int posX = rec.RefPointX;
			int posY = rec.RefPointY;
			// The bits kept by mask 6 select center or right; the bits kept by mask 24 select top
			// or bottom. Any other value leaves the x or y reference unchanged.
			uint align = (uint)GetTextAlign();
			int boundsWidth = MetaLogToWorldX(rec.BoundsRight - rec.BoundsLeft);
			int boundsHeight = MetaLogToWorldY(rec.BoundsBottom - rec.BoundsTop);
			uint horzAlign = align & 6u;
			bool alignCenter = horzAlign == 6u;
			bool alignRight = horzAlign == 2u;
			uint vertAlign = align & 24u;
			bool alignTop = vertAlign == 0u;
			bool alignBottom = vertAlign == 8u;
			// baseY keeps the record's reference y for the text matrix, while posY moves to the
			// baseline: down by the ascent for top alignment, or up by the descent for bottom
			// alignment.
			int baseY = posY;
			tm = GetTextMetric();
			if (alignBottom)
			{
				posY -= tm.tmDescent;
			}
			else if (alignTop)
			{
				posY += tm.tmAscent;
			}

			// Character codes are collected both for wide records and, when fonts are embedded,
			// for byte records, because embedding always goes through glyph indices.
			if (type == System.Drawing.Imaging.EmfPlusRecordType.EmfExtTextOutW || PropEmbedFonts)
			{
				offset = stringOffset - headerSize;
				ushort[] chars = new ushort[count];
				if (type == System.Drawing.Imaging.EmfPlusRecordType.EmfExtTextOutW)
				{
					if (!IsRangeInRecord(DataSize, offset, (long)count * sizeof(short)))
					{
						return true;
					}
					System.IntPtr textPtr = (System.IntPtr)(pData.ToInt64() + offset);
					short[] wide = new short[count];
					System.Runtime.InteropServices.Marshal.Copy(textPtr, wide, 0, count);
					for (int i = 0; i < count; i++)
					{
						chars[i] = (ushort)wide[i];
						// With option bit 128 set, each listed code is replaced by its paired
						// partner (40 with 41, 91 with 93, and so on) before glyph lookup.
						if (!rightToLeft && True(options & 128))
						{
							switch (chars[i])
							{
							case 40:
								chars[i] = 41;
								break;
							case 41:
								chars[i] = 40;
								break;
							case 91:
								chars[i] = 93;
								break;
							case 93:
								chars[i] = 91;
								break;
							case 123:
								chars[i] = 125;
								break;
							case 125:
								chars[i] = 123;
								break;
							case 8804:
								chars[i] = 8805;
								break;
							case 8805:
								chars[i] = 8804;
								break;
							case 8806:
								chars[i] = 8807;
								break;
							case 8807:
								chars[i] = 8806;
								break;
							case 8808:
								chars[i] = 8809;
								break;
							case 8809:
								chars[i] = 8808;
								break;
							case 8816:
								chars[i] = 8817;
								break;
							case 8817:
								chars[i] = 8816;
								break;
							case 8818:
								chars[i] = 8819;
								break;
							case 8819:
								chars[i] = 8818;
								break;
							case 8820:
								chars[i] = 8821;
								break;
							case 8821:
								chars[i] = 8820;
								break;
							}
						}
						// A code above 255 forces glyph output and marks the text as not
						// single-byte; a code from 128 to 255 only forces per-character placement.
						if (chars[i] > 255)
						{
							useGlyphs = true;
							singleByte = false;
						}
						else if (chars[i] > 127)
						{
							placeEachChar = true;
						}
					}
				}
				else
				{
					// Byte records are read one byte per character; textBytes is one longer than
					// count so it can hold a terminating zero.
					if (!IsRangeInRecord(DataSize, offset, count))
					{
						return true;
					}
					System.IntPtr textPtr = (System.IntPtr)(pData.ToInt64() + offset);
					textBytes = new byte[count + 1];
					System.Runtime.InteropServices.Marshal.Copy(textPtr, textBytes, 0, count);
					for (int i = 0; i < count; i++)
					{
						chars[i] = textBytes[i];
					}
				}

				if (rightToLeft && True(options & 128))
				{
					useGlyphs = true;
				}
				if (PropEmbedFonts)
				{
					useGlyphs = true;
				}
				// For multi-byte text, the font's pitch-and-family high nibble and the face name
				// decide whether glyphs are needed; a character set above 2 always forces them.
				if (!useGlyphs && !singleByte)
				{
					logFont = GetLogFont();
					byte family = (byte)(logFont.lfPitchAndFamily & 240);
					if (family != 48 && family != 16 && family != 32)
					{
						string face = GetTextFace();
						useGlyphs = true;
						face = face.ToLower();
						if (face.IndexOf("arial") != 0)
						{
							useGlyphs = false;
						}
						else if (face.IndexOf("roman") != 0)
						{
							useGlyphs = false;
						}
						else if (face.IndexOf("courier") != 0)
						{
							useGlyphs = false;
						}
					}
					if (logFont.lfCharSet > 2)
					{
						useGlyphs = true;
					}
				}
				if (!useGlyphs)
				{
					logFont = GetLogFont();
					if (logFont.lfCharSet == 2)
					{
						useGlyphs = true;
					}
				}
				// When nothing forced per-character placement, the text is measured and compared
				// with the record's advances. With ExtExpand set, the difference is spread evenly:
				// total 1200, measured 1000, 10 chars gives extraSpace 20. Otherwise,
				// per-character placement starts when the difference is more than 5 percent of
				// textWidth: measured 1000 against 1060 gives 60*100/1060 = 5, which is not
				// enough.
				if (!placeEachChar)
				{
					if (PropExactTextPlacement)
					{
						placeEachChar = true;
					}
					else
					{
						int total = 0;
						for (int i = 0; i < count; i++)
						{
							total += dx[i];
						}
						COp.SIZE size;
						GetTextExtentPoint(chars, count, out size);
						if (size.cx != 0 && size.cx != total)
						{
							if (ExtExpand != 0)
							{
								extraSpace = (total - size.cx) / count;
							}
							else if (textWidth != 0)
							{
								placeEachChar = Math.Abs(size.cx - textWidth) * 100 / textWidth > 5;
							}
						}
					}
				}

				if (useGlyphs)
				{
					System.IntPtr oldFont = System.IntPtr.Zero;
					System.IntPtr newFont = System.IntPtr.Zero;
					int gcpFlags = 18;
					bool useClass = True(options & 128) && rightToLeft;
					if (True(options & 128))
					{
						gcpFlags |= 32;
					}
					bool useMetaDC;
					// Picks the font file whose glyphs will be embedded. useMetaDC says whether
					// placement must be queried on the metafile DC instead of a screen DC.
					fontFileIndex = GetUnicodeFontFile(chars, count, out useMetaDC, singleByte);
					if (fontFileIndex < 0)
					{
						// Without a font file, multi-byte text is dropped, and single-byte text
						// falls back to plain byte output.
						if (!singleByte)
						{
							return true;
						}
						textBytes = new byte[count + 1];
						for (int i = 0; i < count; i++)
						{
							textBytes[i] = (byte)chars[i];
						}
						textBytes[count] = 0;
						useGlyphs = false;
					}
					else
					{
						// The temporary font copies the current LOGFONT and takes only the face,
						// character set and pitch from the chosen font file. It is selected into a
						// screen DC and deselected, deleted and released after placement.
						System.IntPtr hdc;
						if (!useMetaDC)
						{
							logFont = GetLogFont();
							logFont.lfFaceName = FontFile[fontFileIndex].lFont.lfFaceName;
							logFont.lfCharSet = FontFile[fontFileIndex].lFont.lfCharSet;
							logFont.lfPitchAndFamily = FontFile[fontFileIndex].lFont.lfPitchAndFamily;
							newFont = CreateFontIndirect(ref logFont);
							if (newFont == System.IntPtr.Zero)
							{
								return true;
							}
							hdc = Win32.GetDC(System.IntPtr.Zero);
							oldFont = Win32.SelectObject(hdc, newFont);
						}
						else
						{
							// The metafile DC is created lazily and then kept in hMetaDC for later
							// records.
							if (False(hMetaDC))
							{
								hMetaDC = GetMetaDC();
							}
							hdc = hMetaDC;
						}

						glyphs = new ushort[count + 1];
						int[] order = new int[count + 1];
						byte[] classes = new byte[count + 1];
						COp.GCP_RESULTS results = default(COp.GCP_RESULTS);
						results.lStructSize = System.Runtime.InteropServices.Marshal.SizeOf(results);
						// GCP_RESULTS buffers are unmanaged memory: count ints for order and count
						// shorts for glyphs. nGlyphs goes in as the capacity and comes back as the
						// number of glyphs produced.
						results.lpOrder = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(count * System.Runtime.InteropServices.Marshal.SizeOf(order[0]));
						results.lpGlyphs = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(count * System.Runtime.InteropServices.Marshal.SizeOf(glyphs[0]));
						int charCount = count;
						results.nGlyphs = count;
						// Class input is used only when RTL is active; the first class byte is set
						// and the flag GCP_CLASSIN is added.
						if (useClass)
						{
							results.lpClass = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(count * System.Runtime.InteropServices.Marshal.SizeOf(classes[0]));
							for (int n = 0; n < count; n++)
							{
								System.Runtime.InteropServices.Marshal.WriteByte(results.lpClass, n, 0);
							}
							System.Runtime.InteropServices.Marshal.WriteByte(results.lpClass, 0, 80);
							gcpFlags |= GCP_CLASSIN;
						}

						int placement = Win32.GetCharacterPlacement(hdc, chars, count, 0, ref results, gcpFlags);
						// From here count is the glyph count, while charCount keeps the character
						// count used for the order array and the original advances.
						count = results.nGlyphs;
						int glyphOfs = 0;
						int shortSize = System.Runtime.InteropServices.Marshal.SizeOf(System.Type.GetType("System.Int16"));
						for (int n = 0; n < count; n++)
						{
							bool placed = (placement & 0xFFFF) != 0;
							glyphs[n] = (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(results.lpGlyphs, glyphOfs);
							// A zero glyph, or a call whose low word reports no placement, falls
							// back to GetGlyphIndex. If that returns ushort.MaxValue, the font
							// file's LowGlyphs table is used: the code itself below 256, otherwise
							// entry 46.
							if (glyphs[n] == 0 || !placed)
							{
								glyphs[n] = GetGlyphIndex(hdc, chars[n]);
								if (glyphs[n] == ushort.MaxValue)
								{
									if (chars[n] < 256)
									{
										glyphs[n] = FontFile[fontFileIndex].LowGlyphs[chars[n]];
									}
									else
									{
										glyphs[n] = FontFile[fontFileIndex].LowGlyphs[46];
									}
								}
							}
							glyphOfs += shortSize;
						}
						System.Runtime.InteropServices.Marshal.FreeCoTaskMem(results.lpGlyphs);
						if (useClass)
						{
							System.Runtime.InteropServices.Marshal.FreeCoTaskMem(results.lpClass);
						}

						int orderOfs = 0;
						int intSize = System.Runtime.InteropServices.Marshal.SizeOf(System.Type.GetType("System.Int32"));
						for (int n = 0; n < charCount; n++)
						{
							order[n] = System.Runtime.InteropServices.Marshal.ReadInt32(results.lpOrder, orderOfs);
							orderOfs += intSize;
						}
						System.Runtime.InteropServices.Marshal.FreeCoTaskMem(results.lpOrder);

						// Every emitted glyph is recorded for the font file so the embedded font
						// subset contains it.
						for (int n = 0; n < count; n++)
						{
							AddToGlyphTable(fontFileIndex, glyphs[n]);
						}
						int[] positions = new int[count + 1];
						for (int n = 0; n < count; n++)
						{
							positions[n] = 0;
						}
						// Advances are regrouped per glyph through the order map. For example, 3
						// characters with order [0,0,1] give positions [dx0+dx1, dx2]. With a zero
						// placement result the mapping is the identity.
						for (int n = 0; n < charCount; n++)
						{
							int index = placement != 0 ? order[n] : n;
							positions[index] += dx[n];
						}
						dx = positions;
						if (!useMetaDC)
						{
							Win32.SelectObject(hdc, oldFont);
							Win32.DeleteObject(newFont);
							Win32.ReleaseDC(System.IntPtr.Zero, hdc);
						}
					}
				}
				else
				{
					textBytes = new byte[count + 1];
					for (int i = 0; i < count; i++)
					{
						textBytes[i] = (byte)chars[i];
					}
					textBytes[count] = 0;
				}
			}
			else
			{
				offset = stringOffset - headerSize;
				if (!IsRangeInRecord(DataSize, offset, count))
				{
					return true;
				}
				System.IntPtr textPtr = (System.IntPtr)(pData.ToInt64() + offset);
				textBytes = new byte[count + 1];
				System.Runtime.InteropServices.Marshal.Copy(textPtr, textBytes, 0, count);
				textBytes[count] = 0;
			}

			// The font entry is keyed by the face actually selected; lfEscapement is in tenths of
			// a degree, so angle is in whole degrees.
			string textFace = GetTextFace();
			logFont = GetLogFont();
			logFont.lfFaceName = textFace;
			int angle = logFont.lfEscapement / 10;
			COp.OP_POINT[] points = new COp.OP_POINT[2];
			points[0] = default(COp.OP_POINT);
			points[1] = default(COp.OP_POINT);
			points[0].x = 0;
			points[0].y = 0;
			// Mapping a vertical vector of ten times the font height to device space reveals
			// whether y is inverted; flipped then mirrors the text matrix so glyphs stay upright.
			points[1].x = 0;
			points[1].y = Math.Abs(logFont.lfHeight) * 10;
			LPtoDP(points, 2);
			flipped = points[1].y < points[0].y;
			int fontId = AddToFontTable(textFace, logFont, useGlyphs, fontFileIndex);
			// bottomY is the baseline moved down by the descent, used as the top-left corner of
			// the background rectangle.
			int bottomY = posY + tm.tmDescent;

			if (alignCenter || alignRight)
			{
				if (angle == 0)
				{
					if (alignCenter)
					{
						posX -= textWidth / 2;
					}
					else if (alignRight)
					{
						posX -= textWidth;
					}
				}
				else
				{
					// For rotated text, the start point is moved back along the baseline
					// direction. With angle 90, right alignment and width 200, rotation is 270, so
					// shiftX is about 0 and shiftY is -200, and posY grows by 200. baseY is then
					// recomputed from the moved point.
					int rotation = 180 + angle;
					if (alignCenter)
					{
						textWidth = textWidth / 2;
					}
					int shiftX = (int)(textWidth * Math.Cos(rotation * PI / 180.0));
					int shiftY = (int)(textWidth * Math.Sin(rotation * PI / 180.0));
					posX += shiftX;
					posY -= shiftY;
					bottomY -= shiftY;
					baseY = posY;
					if (alignBottom)
					{
						baseY += tm.tmDescent;
					}
					else if (alignTop)
					{
						baseY -= tm.tmAscent;
					}
				}
			}

			color = GetBkColor();
			// The background rectangle is filled when the background mode is not 1 or option bit 2
			// is set. Empty text fills the record's bounds instead of the text box.
			if (GetBkMode() != 1 || True(options & 2))
			{
				int left = posX;
				int top = bottomY;
				if (count == 0)
				{
					left = rec.BoundsLeft;
					top = rec.BoundsTop;
				}
				// The rectangle is wrapped in q/Q so its rotation or flip matrix and fill color do
				// not leak into the text that follows.
				WritePdfText(pdf, "q ", false);
				if (angle != 0)
				{
					float sin = (float)Math.Sin(angle * PI / 180.0);
					float cos = (float)Math.Cos(angle * PI / 180.0);
					if (flipped)
					{
						s = string.Format("{0} {1} {2} {3} {4} {5} cm ", FloatToStr(cos), FloatToStr(-sin), FloatToStr(-sin), FloatToStr(-cos), left, -top);
					}
					else
					{
						s = string.Format("{0} {1} {2} {3} {4} {5} cm ", FloatToStr(cos), FloatToStr(sin), FloatToStr(-sin), FloatToStr(cos), left, -top);
					}
					WritePdfText(pdf, s, false);
					top = 0;
					left = 0;
				}
				else if (flipped)
				{
					s = string.Format("1 0 0 -1 {0} {1} cm ", left, -top);
					WritePdfText(pdf, s, false);
					top = 0;
					left = 0;
				}
				WriteColor(color, false);
				if (count == 0)
				{
					s = string.Format("{0} {1} {2} {3} re f ", left, -top, boundsWidth, -boundsHeight);
				}
				else
				{
					s = string.Format("{0} {1} {2} {3} re f ", left, -top, textWidth, -(tm.tmAscent + tm.tmDescent));
				}
				WritePdfText(pdf, s, false);
				WritePdfText(pdf, "Q", true);
				PopState();
			}

			// Font size is the absolute LOGFONT height; y values are negated throughout because
			// PDF y grows upward.
			s = string.Format("BT /F{0} {1} Tf ", fontId, Math.Abs(logFont.lfHeight));
			WritePdfText(pdf, s, false);
			if (PropCharScale != 100)
			{
				s = string.Format("{0} Tz ", PropCharScale);
				WritePdfText(pdf, s, false);
			}
			color = GetTextColor();
			// Both listed color values are written as gray 0 instead of going through WriteColor.
			if (color == 0 || color == 65793)
			{
				WritePdfText(pdf, "0 g ", false);
			}
			else
			{
				WriteColor(color, false);
			}

			// lineX and lineY keep the untransformed start for underline and strike-out, because
			// posX and posY are rebased to the text matrix below.
			int lineX = posX;
			int lineY = posY;
			if (angle != 0)
			{
				float sin = (float)Math.Sin(angle * PI / 180.0);
				float cos = (float)Math.Cos(angle * PI / 180.0);
				if (flipped)
				{
					s = string.Format("{0} {1} {2} {3} {4} {5} Tm ", FloatToStr(cos), FloatToStr(-sin), FloatToStr(-sin), FloatToStr(-cos), posX, -baseY);
				}
				else
				{
					s = string.Format("{0} {1} {2} {3} {4} {5} Tm ", FloatToStr(cos), FloatToStr(sin), FloatToStr(-sin), FloatToStr(cos), posX, -baseY);
				}
				WritePdfText(pdf, s, false);
				// Once Tm holds the start point, positions become relative, so posX is 0 and posY
				// keeps only the baseline offset from baseY.
				posX = 0;
				posY -= baseY;
			}
			else if (flipped)
			{
				s = string.Format("1 0 0 -1 {0} {1} Tm ", posX, -baseY);
				WritePdfText(pdf, s, false);
				posX = 0;
				posY -= baseY;
			}

			if (useGlyphs)
			{
				// Each glyph gets its own Td, which is relative to the previous line start: first
				// the start point, then the previous glyph's advance plus extraSpace. The glyph is
				// written as two hex bytes, high byte first.
				int tdX = posX;
				int tdY = posY;
				for (int i = 0; i < count; i++)
				{
					ushort glyph = glyphs[i];
					s = string.Format("{0} {1} Td", tdX, -tdY);
					WritePdfText(pdf, s, false);
					WritePdfText(pdf, "[<", false);
					int hex = glyph >> 8;
					PutPdfHexChar(pdf, (char)hex);
					hex = glyph & 0xFF;
					PutPdfHexChar(pdf, (char)hex);
					WritePdfText(pdf, ">] TJ ", false);
					tdX = dx[i] + extraSpace;
					tdY = 0;
				}
			}
			else if (extraSpace == 0 && !placeEachChar && PropCharScale == 100)
			{
				int specialCount = 0;
				s = string.Format("{0} {1} Td", posX, -posY);
				WritePdfText(pdf, s, false);
				WritePdfText(pdf, "(", false);
				int len = count;
				for (int i = 0; i < len; i++)
				{
					// Codes 92, 40 and 41 are the same backslash and parentheses that the
					// per-character branch compares as '\\', '(' and ')'. They must be escaped
					// inside a PDF string.
					if (textBytes[i] == 92 || textBytes[i] == 40 || textBytes[i] == 41)
					{
						specialCount++;
					}
				}
				if (specialCount == 0)
				{
					WritePdfText(pdf, textBytes, len, false);
				}
				else
				{
					byte b = 0;
					byte[] chunk = new byte[len + 1];
					int pos = 0;
					int outLen = 0;
					// Unescaped runs are buffered in chunk. At each special byte the pending run
					// is flushed, a backslash is written, and the special byte starts the next
					// run. For example, "a(b" produces "a", "\", then "(b".
					while (pos <= len)
					{
						if (pos < len)
						{
							b = textBytes[pos];
						}
						bool special = b == 92 || b == 40 || b == 41;
						if (pos == len || special)
						{
							if (outLen > 0)
							{
								chunk[outLen] = 0;
								WritePdfText(pdf, chunk, outLen, false);
								outLen = 0;
							}
							if (pos == len)
							{
								break;
							}
							WritePdfText(pdf, "\\", false);
						}
						chunk[outLen] = b;
						pos++;
						outLen++;
					}
				}
				WritePdfText(pdf, ") Tj ", false);
			}
			else
			{
				// This per-character fallback uses the same relative Td stepping as the glyph
				// branch, but without extraSpace.
				int tdX = posX;
				int tdY = posY;
				for (int i = 0; i < count; i++)
				{
					char ch = (char)textBytes[i];
					s = string.Format("{0} {1} Td", tdX, -tdY);
					WritePdfText(pdf, s, false);
					WritePdfText(pdf, "(", false);
					if (ch == '\\' || ch == '(' || ch == ')')
					{
						WritePdfText(pdf, "\\", false);
					}
					WritePdfText(pdf, new string(ch, 1), false);
					WritePdfText(pdf, ") Tj ", false);
					tdX = dx[i];
					tdY = 0;
				}
			}

			WritePdfText(pdf, "ET ", false);
			// Underline and strike-out are drawn as lines of thickness tmAscent/20. The strike-out
			// sits a quarter of the ascent above the start y.
			if (logFont.lfUnderline != 0)
			{
				DoLineTo2(lineX, lineY, lineX + textWidth, lineY, tm.tmAscent / 20, color, 0);
			}
			if (logFont.lfStrikeOut != 0)
			{
				int strikeY = lineY - tm.tmAscent / 4;
				DoLineTo2(lineX, strikeY, lineX + textWidth, strikeY, tm.tmAscent / 20, color, 0);
			}
			// ExtFontId and ExtExpand are reset so their values apply to one text record only.
			ExtFontId = -1;
			ExtExpand = 0;
			return true;
		}

		/// <summary>
		/// A zero length always fits, even at a negative offset. Otherwise the whole range must lie
		/// in the record: DataSize 100 accepts offset 76 with length 24 but rejects length 28.
		/// </summary>
		private static bool IsRangeInRecord(int dataSize, long offset, long length)
		{
			if (length == 0)
			{
				return true;
			}
			return offset >= 0 && length > 0 && offset + length <= dataSize;
		}

		/// <summary>
		/// Strokes the path that earlier records built. The second WriteColor flag selects pen
		/// (true) or brush (false) color, and width and round cap come from the pen even when it is
		/// null.
		/// </summary>
		internal bool DoStrokePath(int DataSize, System.IntPtr pData)
		{
			pc.ClsPdfOut pdf = pPdf;
			pc.LOGPEN pen = GetLogPen(out bool _PenNull);
			pc.LOGBRUSH brush = GetLogBrush(out bool _BrushNull);
			if (_PenNull && _BrushNull)
			{
				return true;
			}
			if (!_BrushNull)
			{
				WriteColor(brush.lbColor, false);
			}
			if (!_PenNull)
			{
				WriteColor(pen.lopnColor, true);
			}
			string s = $"{pen.lopnWidthX} w 1 J ";
			WritePdfText(pdf, s, false);
			WritePdfText(pdf, "S ", false);
			return true;
		}

		/// <summary>
		/// Fills the current path only when a brush exists; with only a pen, the settings are
		/// written but no paint operator follows.
		/// </summary>
		internal bool DoFillPath(int DataSize, System.IntPtr pData)
		{
			pc.ClsPdfOut pdf = pPdf;
			pc.LOGPEN pen = GetLogPen(out bool _PenNull);
			pc.LOGBRUSH brush = GetLogBrush(out bool _BrushNull);
			if (_PenNull && _BrushNull)
			{
				return true;
			}
			if (!_BrushNull)
			{
				WriteColor(brush.lbColor, false);
			}
			if (!_PenNull)
			{
				WriteColor(pen.lopnColor, true);
			}
			string s = $"{pen.lopnWidthX} w 1 J ";
			WritePdfText(pdf, s, false);
			if (!_BrushNull)
			{
				WritePdfText(pdf, "f ", false);
			}
			return true;
		}

		/// <summary>
		/// Fills and strokes the current path with B after setting both colors.
		/// </summary>
		internal bool DoStrokeFillPath(int DataSize, System.IntPtr pData)
		{
			pc.ClsPdfOut pdf = pPdf;
			pc.LOGPEN pen = GetLogPen(out bool _PenNull);
			pc.LOGBRUSH brush = GetLogBrush(out bool _BrushNull);
			if (_PenNull && _BrushNull)
			{
				return true;
			}
			if (!_BrushNull)
			{
				WriteColor(brush.lbColor, false);
			}
			if (!_PenNull)
			{
				WriteColor(pen.lopnColor, true);
			}
			string s = $"{pen.lopnWidthX} w 1 J ";
			WritePdfText(pdf, s, false);
			WritePdfText(pdf, "B ", false);
			return true;
		}

		internal bool DoPolygon(System.Drawing.Imaging.EmfPlusRecordType type, int DataSize, System.IntPtr pData)
		{
			pc.ClsPdfOut pdf = pPdf;
			int[] xs = null;
			int[] ys = null;
			pc.StrPolygon16 poly = default(pc.StrPolygon16);
			poly = (pc.StrPolygon16)System.Runtime.InteropServices.Marshal.PtrToStructure(pData, typeof(pc.StrPolygon16));
			int count = poly.count;
			// The points follow the fixed header as pairs of 32-bit ints, so the check covers
			// count*8 bytes.
			int ofs = System.Runtime.InteropServices.Marshal.SizeOf(poly);
			if (count < 0 || !IsRangeInRecord(DataSize, ofs, (long)count * 2 * sizeof(int)))
			{
				return true;
			}
			xs = new int[count];
			ys = new int[count];
			for (int i = 0; i < count; i++)
			{
				xs[i] = System.Runtime.InteropServices.Marshal.ReadInt32(pData, ofs);
				ofs = ofs + System.Runtime.InteropServices.Marshal.SizeOf(System.Type.GetType("System.Int32"));
				ys[i] = System.Runtime.InteropServices.Marshal.ReadInt32(pData, ofs);
				ofs = ofs + System.Runtime.InteropServices.Marshal.SizeOf(System.Type.GetType("System.Int32"));
			}
			pc.LOGPEN pen = GetLogPen(out bool _PenNull);
			pc.LOGBRUSH brush = GetLogBrush(out bool _BrushNull);
			// While a path is being recorded, the segments are written even with a null pen and
			// brush, because a later path record paints them.
			if (!WritingPath && _PenNull && _BrushNull)
			{
				return true;
			}
			if (!_BrushNull)
			{
				WriteColor(brush.lbColor, false);
			}
			if (!_PenNull)
			{
				WriteColor(pen.lopnColor, true);
			}
			string s = $"{pen.lopnWidthX} w 1 J ";
			WritePdfText(pdf, s, false);
			for (int i = 0; i < count; i++)
			{
				s = $"{xs[i]} {-ys[i]} ";
				s = ((i != 0) ? (s + "l ") : (s + "m "));
				WritePdfText(pdf, s, false);
			}
			if (count > 0 && type == System.Drawing.Imaging.EmfPlusRecordType.EmfPolyLineTo)
			{
				// PolyLineTo leaves its last point as the current position for later line records.
				MoveToX = xs[count - 1];
				MoveToY = ys[count - 1];
			}
			if (!WritingPath)
			{
				// Polylines are never filled. Closed polygons add h before stroking. With neither
				// pen nor brush, n ends the path without painting.
				if (type == System.Drawing.Imaging.EmfPlusRecordType.EmfPolyline || type == System.Drawing.Imaging.EmfPlusRecordType.EmfPolyLineTo)
				{
					_BrushNull = true;
				}
				if (_PenNull && !_BrushNull)
				{
					WritePdfText(pdf, "f ", false);
				}
				else if (!_PenNull && _BrushNull)
				{
					if (type == System.Drawing.Imaging.EmfPlusRecordType.EmfPolygon)
					{
						WritePdfText(pdf, "h S ", false);
					}
					else
					{
						WritePdfText(pdf, "S ", false);
					}
				}
				else if (_PenNull)
				{
					WritePdfText(pdf, "n ", false);
				}
				else if (type == System.Drawing.Imaging.EmfPlusRecordType.EmfPolygon)
				{
					WritePdfText(pdf, "h B ", false);
				}
				else
				{
					WritePdfText(pdf, "B ", false);
				}
			}
			return true;
		}
	}
}
