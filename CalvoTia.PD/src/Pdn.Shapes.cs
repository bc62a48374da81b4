/*
 * Translates EMF drawing records into PDF content-stream operators, which are written through
 * WritePdfText to the shared output pPdf. The records covered are 16-bit polygons, polylines,
 * poly-polygons and Bézier runs, plus arcs, pies, ellipses, region fills, clip rectangles, brush
 * creation and move-to. Most drawing handlers follow one pattern: read the record payload from an
 * unmanaged pointer, check sizes, and get the current pen and brush from GetLogPen and
 * GetLogBrush. They then write colors and line width, build the path with Y negated, and finish
 * with a paint operator unless WritingPath says a path bracket is open. Arcs and ellipses become
 * cubic Béziers assembled in a shared string, where an empty string marks the first segment. The
 * transform methods keep the last applied matrix in CurXm so it can be undone with its inverse.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CalvoTia.PD
{
	public partial class Pdn : COp
	{
		/// <summary>
		/// Handles both EmfPolygon16 and EmfPolyline16. The payload is a StrPolygon16 header
		/// followed by count pairs of Int16 x,y. Every path returns true, so short or malformed
		/// records are skipped silently rather than reported.
		/// </summary>
		internal bool DoPolygon16(EmfPlusRecordType type, Int32 DataSize, IntPtr pData)
		{
			// Polygon, Polyline
			ClsPdfOut pPdfOut = pPdf;
			int	i, PointCount;
			int FirstX = 0, FirstY = 0, LastX = 0, LastY = 0;
			string str;

			Int32 [] PointX = null;
			Int32 [] PointY = null;
			LOGPEN pLogPen;
			LOGBRUSH pLogBrush;
			bool	IsStockPen, IsStockBrush;
			StrPolygon16 ppt;

			ppt = new StrPolygon16();
			// The header must fit before PtrToStructure reads it out of the unmanaged buffer.
			if(DataSize < Marshal.SizeOf(typeof(StrPolygon16)))
				return true;
			ppt = (StrPolygon16) Marshal.PtrToStructure(pData,typeof(StrPolygon16));
			PointCount = ppt.count;
			// Rejects negative counts and point arrays that would run past DataSize. The long cast
			// keeps count*4 from overflowing an int. With a header of H bytes and count 3, the
			// record needs H+12 bytes.
			if(PointCount < 0 || Marshal.SizeOf(ppt) + (long)PointCount * 2 * Marshal.SizeOf(typeof(Int16)) > DataSize)
				return true;

			//Allocate memory for point array
			Int32 OffSet = Marshal.SizeOf(ppt);
			PointX = new Int32[PointCount];
			PointY = new Int32[PointCount];

			// Points are stored x then y. Each coordinate is a signed 16-bit value widened to
			// Int32, and the offset advances 2 bytes per coordinate.
			for (i=0;i<PointCount;i++)
			{
				PointX[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
				PointY[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
			}

			// A stock pen or brush is treated as contributing no stroke or fill: its color is not
			// written, and it steers the choice of paint operator below.
			pLogPen = GetLogPen(out IsStockPen);
			pLogBrush = GetLogBrush(out IsStockBrush);

			// Outside a path, a record with neither pen nor brush draws nothing. Inside a path the
			// geometry is still emitted, because the path is painted later.
			if(!WritingPath && IsStockPen && IsStockBrush)
				return true;

			if(!IsStockBrush) // If not a stock brush, write fill color
				WriteColor(pLogBrush.lbColor,false);
			if(!IsStockPen) // If not a stock pen, write stroke color
				WriteColor(pLogPen.lopnColor,true);

			// The width comes from the pen's lopnWidthX even for a stock pen. 1 J selects round
			// line caps.
			str = string.Format("{0} w 1 J ",pLogPen.lopnWidthX);
			WritePdfText(pPdfOut,str,false);

			for (i=0;i<PointCount;i++) 
			{
				// Y is negated on output. The first point opens the subpath with m and each later
				// point adds a segment with l.
				str = string.Format("{0} {1} ",PointX[i],-PointY[i]);
				if(i==0)
				{
					str += "m ";
					FirstX = PointX[i];
					FirstY = PointY[i];
				}
				else
					str += "l ";
				
				WritePdfText(pPdfOut,str,false);
				LastX = PointX[i];
				LastY = PointY[i];
			}

			// A polygon gets an explicit line back to its first point unless it already ends
			// there. Polylines stay open.
			if(type == EmfPlusRecordType.EmfPolygon16)
			{
				// if last point was not same as first
				if(FirstX != LastX || FirstY != LastY)
				{
					str = string.Format("{0} {1} l ",FirstX,-FirstY);
					WritePdfText(pPdfOut,str,false);
				}
			}

			if(!WritingPath)
			{
				// Forcing the brush to stock for a polyline means a non-stock pen takes the
				// pen-only branch, so the polyline is stroked and never filled.
				if(type == EmfPlusRecordType.EmfPolyline16)
					IsStockBrush = true;

				if(IsStockPen && !IsStockBrush)
					WritePdfText(pPdfOut,"f ", false); // Brush only
				else if(!IsStockPen && IsStockBrush)
				{
					// h closes the subpath before stroking so a polygon's outline is complete. A
					// polyline is stroked open.
					if(type == EmfPlusRecordType.EmfPolygon16)
						WritePdfText(pPdfOut,"h S ", false); // Pen only
					else
						WritePdfText(pPdfOut,"S ", false); // Pen only
				}
				else
					WritePdfText(pPdfOut,"B ", false); // Pen and brush
			}

			return true;
		}

		/// <summary>
		/// Handles EmfPolyPolygon16 and EmfPolyPolyline16. After the StrPolyPolygon16 header come
		/// PolyCount Int32 per-polygon point counts, then PointCount Int16 x,y pairs shared by all
		/// polygons in order.
		/// </summary>
		internal bool DoPolyPolygon16(EmfPlusRecordType type, Int32 DataSize, IntPtr pData)
		{
			ClsPdfOut pPdfOut = pPdf;
			int i, PointCount, PolyCount;
			Int32 [] Points = null;
			Int32 [] PointX = null;
			Int32 [] PointY = null;
			LOGPEN pLogPen;
			LOGBRUSH pLogBrush;
			bool	IsStockPen, IsStockBrush;
			StrPolyPolygon16 pppt;
			pppt = new StrPolyPolygon16();
			if(DataSize < Marshal.SizeOf(typeof(StrPolyPolygon16)))
				return true;
			pppt = (StrPolyPolygon16) Marshal.PtrToStructure(pData,typeof(StrPolyPolygon16));
			PolyCount = pppt.PolyCount;
			PointCount = pppt.PointCount;
			if(PolyCount < 0 || PointCount < 0)
				return true;
			// For 2 polygons and 7 points the record must hold the header plus 8 bytes of counts
			// plus 28 bytes of coordinates.
			if(Marshal.SizeOf(pppt) + (long)PolyCount * Marshal.SizeOf(typeof(Int32))
				+ (long)PointCount * 2 * Marshal.SizeOf(typeof(Int16)) > DataSize)
				return true;

			// Allocate memory for Points array
			Int32 OffSet = Marshal.SizeOf(pppt);
			Points = new Int32[PolyCount];
			for (i=0;i<PolyCount;i++)
			{
				Points[i] = Marshal.ReadInt32(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int32"));
			}
			long TotalPoints = 0;
			// Each per-polygon count must be non-negative and their sum must not exceed
			// PointCount, which keeps the ArrayIndex walk below inside the arrays. Counts 3 and 4
			// with PointCount 7 pass; 3 and 5 are rejected.
			for (i=0;i<PolyCount;i++)
			{
				if(Points[i] < 0)
					return true;
				TotalPoints += Points[i];
			}
			if(TotalPoints > PointCount)
				return true;

			PointX = new Int32[PointCount];
			PointY = new Int32[PointCount];
			for (i=0;i<PointCount;i++)
			{
				PointX[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
				PointY[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
			}
			pLogPen = GetLogPen(out IsStockPen);
			pLogBrush = GetLogBrush(out IsStockBrush);

			if(!WritingPath && IsStockPen && IsStockBrush)
				return true;

			if(!IsStockBrush) // If not a stock brush, write fill color
				WriteColor(pLogBrush.lbColor,false);
			if(!IsStockPen) // If not a stock pen, write stroke color
				WriteColor(pLogPen.lopnColor,true);

			string str;
			str = string.Format("{0} w 1 J ",pLogPen.lopnWidthX);
			WritePdfText(pPdfOut,str,false);

			int ArrayIndex = 0;
			int PolyCounter;
			// Each polygon starts its own subpath with m. Outside a path the paint operator is
			// written after every polygon rather than once at the end, so polygons are painted
			// separately and do not combine by fill rule.
			for (PolyCounter=0;PolyCounter<PolyCount;PolyCounter++)
			{
				// Write a path from the points in this poly
				for (i=0;i<Points[PolyCounter];i++) 
				{
					str = string.Format("{0} {1} ",PointX[ArrayIndex+i],-PointY[ArrayIndex+i]);
					if(i==0)
						str += "m ";
					else
						str += "l ";
					WritePdfText(pPdfOut,str,false);
				}
				if(!WritingPath)
				{
					if(type == EmfPlusRecordType.EmfPolyPolyline16)
						IsStockBrush = true;

					if(IsStockPen && !IsStockBrush)
						WritePdfText(pPdfOut,"f ", true); // Brush only
					else if(!IsStockPen && IsStockBrush)
					{
						if(type == EmfPlusRecordType.EmfPolyPolygon16)
							WritePdfText(pPdfOut,"h S ", true); // Pen only
						else
							WritePdfText(pPdfOut,"S ", true); // Pen only
					}
					else
						WritePdfText(pPdfOut,"B ", true); // Pen and brush
				}
				// Increment points array by number just written
				ArrayIndex += Points[PolyCounter];
			}
			return true;
		}

		/// <summary>
		/// The payload is a StrPolyBezier16 header followed by count Int16 x,y pairs. When
		/// PolyBezierTo is true every point triple is a curve continuing from the current point
		/// already in the output. Otherwise the first point starts a new subpath with m and the
		/// triples follow it.
		/// </summary>
		internal bool DoPolyBezier16(Int32 DataSize, IntPtr pData, bool PolyBezierTo)
		{
			ClsPdfOut pPdfOut = pPdf;
			int i, PointCount;
			Int32 [] PointX = null;
			Int32 [] PointY = null;
			LOGPEN pLogPen;
			LOGBRUSH pLogBrush;
			string str = "";	
			bool IsStockPen = true, IsStockBrush = true;			
			StrPolyBezier16 pbz16;
			
			pbz16 = new StrPolyBezier16();
			if(DataSize < Marshal.SizeOf(typeof(StrPolyBezier16)))
				return true;
			pbz16 = (StrPolyBezier16) Marshal.PtrToStructure(pData,typeof(StrPolyBezier16));
			PointCount = pbz16.count;
			// An empty record returns here, before PointX[0] could be indexed below.
			if(PointCount == 0)
				return true;
			if(PointCount < 0 || Marshal.SizeOf(pbz16) + (long)PointCount * 2 * Marshal.SizeOf(typeof(Int16)) > DataSize)
				return true;

			Int32 OffSet = Marshal.SizeOf(pbz16);
			PointX = new Int32[PointCount];
			PointY = new Int32[PointCount];
			for (i=0;i<PointCount;i++)
			{
				PointX[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
				PointY[i] = Marshal.ReadInt16(pData,OffSet);
				OffSet += Marshal.SizeOf(Type.GetType("System.Int16"));
			}

			// Unlike the other handlers, pen and brush are consulted only outside a path. Inside
			// one, both flags keep their initial true and no width is written.
			if(!WritingPath)
			{
				pLogPen = GetLogPen(out IsStockPen);
				pLogBrush = GetLogBrush(out IsStockBrush);
				if(IsStockPen && IsStockBrush)
					return true;
				if(!IsStockBrush) // If not a stock brush, write fill color
					WriteColor(pLogBrush.lbColor,false);
				if(!IsStockPen) // If not a stock pen, write stroke color
					WriteColor(pLogPen.lopnColor,true);
				str = string.Format("{0} w 1 J ",pLogPen.lopnWidthX);
				WritePdfText(pPdfOut,str,false);
			}

			if(PolyBezierTo)	// Resume where we left off
				i = 0;
			else
			{	// Start a new path
				str = string.Format("{0} {1} m ",PointX[0],-PointY[0]);
				i = 1;
			}

			// Points that do not form a full triple are dropped. For 8 points without
			// PolyBezierTo, curves use points 1-3 and 4-6; at i=7, 7+3>8 breaks, so point 7 is
			// ignored.
			for (;i<PointCount;i += 3) 
			{
				if(i+3>PointCount)
				{
					break;
				}
				str += string.Format("{0} {1} {2} {3} {4} {5} c ",PointX[i],-PointY[i],
								PointX[i+1],-PointY[i+1],PointX[i+2],-PointY[i+2]);
			}
			if(PointCount > 0)
			{
				// The record's last point is stored in the shared MoveToX/MoveToY fields as the
				// current position.
				MoveToX = PointX[PointCount-1];
				MoveToY = PointY[PointCount-1];
			}

			WritePdfText(pPdfOut, str,false);

			if(!WritingPath)
			{
				if(IsStockPen && !IsStockBrush)
					WritePdfText(pPdfOut,"f ", false); // Brush only
				else if(!IsStockPen && IsStockBrush)
					WritePdfText(pPdfOut,"S ", false); // Pen only
				else
					WritePdfText(pPdfOut,"B ", false); // Pen and brush
			}
			return true;
		}

		/// <summary>
		/// Handles arc and pie records; IsPie adds the two radii to the center. StrArc supplies the
		/// bounding box and two radial points, which fix the start and end angles. The sweep
		/// direction comes from GetArcDirection on the metafile DC, where 2 means clockwise.
		/// </summary>
		internal bool DoArc(Int32 DataSize, IntPtr pData, bool IsPie)
		{
			ClsPdfOut pPdfOut = pPdf;
			

			StrArc pArc;
			pArc = new StrArc();
			pArc = (StrArc) Marshal.PtrToStructure(pData,typeof(StrArc));

			OP_POINT ptlStart = pArc.ptlStart;
			OP_POINT ptlEnd = pArc.ptlEnd;

			int CenterX, CenterY;
			int x, y, w, h;
			int width, height;
			int EndAngle, StartAngle;
			int StartAngleQuad, EndAngleQuad;
			int StartDegree, EndDegree;

			string str = "";
			bool bClockWise = false;
			
			bool IsStockPen = true, IsStockBrush = true;

			// Data to create draw objs with
			LOGPEN pLogPen;
			LOGBRUSH pLogBrush;

			// The metafile DC is fetched through GetMetaDC when False reports hMetaDC unset, and
			// is then kept for later calls.
			if(False(hMetaDC)) hMetaDC = GetMetaDC();
			if(COp.Win32.GetArcDirection(hMetaDC)==2) bClockWise = true; // AD_CLOCKWISE
			
			pLogPen = GetLogPen(out IsStockPen);
			pLogBrush = GetLogBrush(out IsStockBrush);

			if(!WritingPath && IsStockPen && IsStockBrush)
				return true;

			if(!IsStockBrush) // If not a stock brush, write fill color
				WriteColor(pLogBrush.lbColor,false);
			if(!IsStockPen) // If not a stock pen, write stroke color
				WriteColor(pLogPen.lopnColor,true);

			str = string.Format("{0} w 1 J ",pLogPen.lopnWidthX);
			WritePdfText(pPdfOut,str,false);

			x = pArc.rclBox.left;
			y = pArc.rclBox.top;
			width = pArc.rclBox.right-pArc.rclBox.left;
			height = pArc.rclBox.bottom - pArc.rclBox.top;
			w = width / 2;
			h = height / 2;

			// Control points for a full quadrant sit 0.57 of the semi-axis away from the axis
			// endpoints. A box 200 wide gives w=100 and HalfRatioW=57.
			double rat = 0.57;
			int HalfRatioW = (int) (w*rat);
			int HalfRatioH = (int) (h*rat);

			CenterX = pArc.rclBox.left + width/2;
			CenterY = pArc.rclBox.top + height/2;

			// Angles are integer degrees from 0 to 359, measured counterclockwise with screen Y
			// flipped. With center (100,100), the point (100,50) gives 90.
			StartAngle = GetAngle(CenterX, CenterY, ptlStart.x, ptlStart.y);
			EndAngle = GetAngle(CenterX, CenterY, ptlEnd.x, ptlEnd.y);

			StartAngleQuad = GetAngleQuad(StartAngle);
			EndAngleQuad = GetAngleQuad(EndAngle);

			// Arc lies within a single quadrant
			bool ArcDone = false;
			// The shortcut applies only when both angles share a quadrant and the sweep runs
			// forward inside it, as in counterclockwise 10 to 60. Counterclockwise 60 to 10 in the
			// same quadrant wraps almost a full turn and goes through the loop instead.
			if((StartAngleQuad == EndAngleQuad) & (StartAngle != EndAngle))
			{
				if((bClockWise && StartAngle > EndAngle) || (!bClockWise && EndAngle > StartAngle))
				{
					str = "";
					ArcToBezier(StartAngle,EndAngle,w,h,CenterX,CenterY,ref str,IsPie);
					ArcDone = true;
				}
			}

			if(!ArcDone)
			{
				// Which angle are we starting from
				str = "";

				// The loop draws a first partial segment from StartAngle to the quadrant boundary,
				// full middle quadrants through DrawEllipseQuad, and a last partial segment from
				// the boundary to EndAngle. An empty str marks the first pass, so the end-quadrant
				// test is skipped then, which lets a wrapped arc go all the way round.
				// Counterclockwise 30 to 200 draws 30-90, then quadrant 1 whole, then 180-200.
				int DrawQuad = StartAngleQuad;
				while(true)
				{
					if(bClockWise)
					{
						if(str.Length == 0)	// Blank, start from start
						{
							StartDegree = StartAngle;
							EndDegree = 0;

							// CW: 0-89 90-179 180-269 270-359 
							if(DrawQuad == 0) EndDegree = 0; 
							if(DrawQuad == 1) EndDegree = 90;
							if(DrawQuad == 2) EndDegree = 180;
							if(DrawQuad == 3) EndDegree = 270;

							ArcToBezier(StartDegree,EndDegree,w,h,CenterX,CenterY,ref str,IsPie);
						}
						else
						{
							if(DrawQuad == EndAngleQuad)	// Last quad, finish at end
							{
								EndDegree = EndAngle;
								// CW: 0-89 90-179 180-269 270-359 
								StartDegree = 0; 
								if(DrawQuad == 0) StartDegree = 90; 
								if(DrawQuad == 1) StartDegree = 180;
								if(DrawQuad == 2) StartDegree = 270;
								if(DrawQuad == 3) StartDegree = 0;
								ArcToBezier(StartDegree,EndDegree,w,h,CenterX,CenterY,ref str,IsPie);
								break;
							}
							else
								DrawEllipseQuad(DrawQuad, ref str, x, y, width, height, HalfRatioW, HalfRatioH, bClockWise, IsPie);
						}
						// Clockwise moves to the next lower quadrant, wrapping from 0 to 3.
						// Counterclockwise below moves upward, wrapping from 3 to 0.
						DrawQuad--;
						if(DrawQuad < 0) DrawQuad = 3;
					}
					else
					{
						if(str.Length == 0)	// Blank, start from start
						{
							StartDegree = StartAngle;
							EndDegree = 0;
							// CCW: 0-89 90-179 180-269 270-359 
							if(DrawQuad == 0) EndDegree = 90;
							if(DrawQuad == 1) EndDegree = 180;
							if(DrawQuad == 2) EndDegree = 270;
							if(DrawQuad == 3) EndDegree = 0;

							ArcToBezier(StartDegree,EndDegree,w,h,CenterX,CenterY,ref str,IsPie);
						}
						else
						{
							if(DrawQuad == EndAngleQuad)	// Last quad, finish at end
							{
								EndDegree = EndAngle;
								// CCW: 0-89 90-179 180-269 270-359 
								StartDegree = 0; 
								if(DrawQuad == 0) StartDegree = 0; 
								if(DrawQuad == 1) StartDegree = 90;
								if(DrawQuad == 2) StartDegree = 180;
								if(DrawQuad == 3) StartDegree = 270;
								
								ArcToBezier(StartDegree,EndDegree,w,h,CenterX,CenterY,ref str,IsPie);
								break;
							}
							else
							{
								DrawEllipseQuad(DrawQuad, ref str, x, y, width, height, HalfRatioW, HalfRatioH, bClockWise, IsPie);
							}
						}
						DrawQuad++;
						if(DrawQuad > 3) DrawQuad = 0;
					}

				}
			}
			// For a pie, the center point is written before the arc. It uses m when standalone, or
			// l to join an open path. Because the first arc segment then begins with l, the result
			// runs center, arc start, along the arc, and back to center.
			if(IsPie)
			{
				string PieStr;
				if(WritingPath)
					PieStr = string.Format("{0} {1} l ",CenterX,-CenterY);
				else
					PieStr = string.Format("{0} {1} m ",CenterX,-CenterY);
				WritePdfText(pPdfOut,PieStr,false);
				str += string.Format("{0} {1} l ",CenterX,-CenterY);
			}

			WritePdfText(pPdfOut,str,false);
			
			// h closes the outline when only stroking. PDF's f and B close open subpaths on their
			// own when filling.
			if(!WritingPath)
			{
				if(IsStockPen && !IsStockBrush)
					WritePdfText(pPdfOut,"f ", false); // Brush only
				else if(!IsStockPen && IsStockBrush)
					WritePdfText(pPdfOut,"h S ", false); // Pen only
				else
					WritePdfText(pPdfOut,"B ", false); // Pen and brush
			}
			return true;
		}

		// Draw an arc from one angle to the other by each quadrant
		internal bool ArcToBezier(int ang1, int ang2, int HalfW, int HalfH, int CtrX, int CtrY, ref string str, bool IsPie)
		{
			int sp;
			double CtrlFactor, start, end;
			int altAng1 = GetAltAngle(ang1,HalfW,HalfH);
			start = altAng1 * PI / 180.0f;
			int altAng2 = GetAltAngle(ang2,HalfW,HalfH);
			end = altAng2 * PI / 180.0f;

			OP_POINT P1, P2, P3, P4;

			P1.x = (int)(HalfW*Math.Cos(start));
			P1.y = (int)(HalfH*Math.Sin(start));
			P2.x = (int)(HalfW*Math.Cos(end));
			P2.y = (int)(HalfH*Math.Sin(end));

			CtrlFactor = Math.Sin((end-start))*(Math.Sqrt(4 + 3*Math.Tan((end-start)/2)*Math.Tan((end-start)/2))-1)/3;
			
			P3.x = (int) (P1.x + CtrlFactor* (-HalfW*Math.Sin(start)));
			P3.y = (int) (P1.y + CtrlFactor* (HalfH*Math.Cos(start)));
			P4.x = (int) (P2.x - CtrlFactor* (-HalfW*Math.Sin(end)));
			P4.y = (int) (P2.y - CtrlFactor* (HalfH*Math.Cos(end)));

			// Points are computed relative to the center, then placed by flipping Y about CtrY,
			// and negated again when written.
			P1.x = P1.x+CtrX;
			P1.y = CtrY-P1.y;
			P2.x = P2.x+CtrX;
			P2.y = CtrY-P2.y;
			P3.x = P3.x+CtrX;
			P3.y = CtrY-P3.y;
			P4.x = P4.x+CtrX;
			P4.y = CtrY-P4.y;
			

			sp = str.Length;
			// On an empty string the segment opens with m at P1, or with l for a pie. Otherwise
			// the current point is assumed to already be at P1, so only the curve is appended.
			if(sp == 0)	
			{
				if(IsPie)
					str += string.Format("{0} {1} l {2} {3} {4} {5} {6} {7} c ",P1.x,-P1.y,P3.x,-P3.y,P4.x,-P4.y,P2.x,-P2.y);
				else
					str += string.Format("{0} {1} m {2} {3} {4} {5} {6} {7} c ",P1.x,-P1.y,P3.x,-P3.y,P4.x,-P4.y,P2.x,-P2.y);
			}
			else
			{
				str += string.Format("{0} {1} {2} {3} {4} {5} c ",P3.x,-P3.y,P4.x,-P4.y,P2.x,-P2.y);
			}

			return true;
		}
		/// <summary>
		/// Maps 0-89 to 0, 90-179 to 1, 180-269 to 2 and 270-359 to 3. Values of 360 or more are
		/// reduced mod 360, and negative values fall through to 0.
		/// </summary>
		internal int GetAngleQuad(int ang)
		{
			if(ang >= 360)
				ang = ang % 360;
			if(ang>=270) return 3;
			if(ang>=180) return 2;
			if(ang>=90) return 1;
			return 0;
		}
		/// <summary>
		/// Y is flipped so that up counts as positive. The result is truncated to whole degrees and
		/// then wrapped into 0-359. For dx=-10 and dy=-10, Atan2 gives -135°, which becomes 225.
		/// </summary>
		internal int GetAngle(int CtrX, int CtrY, int x, int y)
		{
			int ang;
			int dx = x - CtrX;
			int dy = CtrY - y;

			if(dx == 0)
			{
				if(dy>=0)
					ang = 90;
				else
					ang = -90;
			}
			else
				ang = (int)(Math.Atan2(dy,dx)*180.0f/PI);
			if(ang<0) ang+=360;
			
			return ang;
		}
		/// <summary>
		/// Finds the parametric angle t at which (HalfW cos t, HalfH sin t) lies on the ray at ang,
		/// by dividing the ray's cosine and sine by the semi-axes. With HalfW 200, HalfH 100 and
		/// ang 45, Atan2(0.00707, 0.00354) gives about 63.4, truncated to 63.
		/// </summary>
		internal int GetAltAngle(int ang, int HalfW, int HalfH)
		{
			int AltAng;
			double x = Math.Cos(ang*PI/180.0f)/HalfW;
			double y = Math.Sin(ang*PI/180.0f)/HalfH;
			if(x == 0){
				if(y>=0)
					AltAng = 90;
				else
					AltAng = -90;}
			else
				AltAng = (int)(Math.Atan2(y,x)*180.0f/PI);
			if(AltAng<0) AltAng+=360;
			return AltAng;
		}

		/// <summary>
		/// Emits one whole quadrant of the ellipse inscribed in the box as a single cubic,
		/// offsetting control points from the axis endpoints by CenterDistX/CenterDistY. Numbering
		/// follows GetAngleQuad: 0 top-right, 1 top-left, 2 bottom-left, 3 bottom-right. Points 1
		/// to 4 run clockwise on screen, and counterclockwise output reverses them. A quadrant
		/// outside 0-3 returns false and leaves str untouched.
		/// </summary>
		internal bool DrawEllipseQuad(int quad, ref string str, int x, int y, int width,int height, int CenterDistX, int CenterDistY, bool ClockWise, bool IsPie)
		{
			// Draw a quadrant of an ellipse
			int sp,x4, y4, x3, y3, x2, y2, x1, y1;
			
			int HalfWidth = width/2;
			int HalfHeight = height/2;

			if(quad == 1)
			{// Top left
				x1 = x;
				y1 = y+HalfHeight;

				x2 = x;
				y2 = y + HalfHeight - CenterDistY;

				x3 = x + HalfWidth - CenterDistX;
				y3 = y;

				x4 = x + HalfWidth;
				y4 = y;
			}
			else if(quad == 0)
			{// Top right
				x1 = x + HalfWidth;
				y1 = y;

				x2 = x + HalfWidth + CenterDistX;
				y2 = y;

				x3 = x + width;
				y3 = y + HalfHeight - CenterDistY;

				x4 = x + width;
				y4 = y + HalfHeight;
			}
			else if(quad == 3)
			{// Bottom right
				x1 = x + width;
				y1 = y + HalfHeight;
				x2 = x + width;
				y2 = y + HalfHeight + CenterDistY;
				x3 = x + HalfWidth + CenterDistX;
				y3 = y + height;
				x4 = x + HalfWidth;
				y4 = y + height;
			}
			else if(quad == 2)
			{//Bottom left
				x1 = x + HalfWidth; 
				y1 = y + height; 
				x2 = x + HalfWidth - CenterDistX; 
				y2 = y + height; 
				x3 = x;
				y3 = y + HalfHeight + CenterDistY; 
				x4 = x; 
				y4 = y + HalfHeight;
			}
			else
				return false;

			// As in ArcToBezier, only the first segment writes its start point, with m or with l
			// for a pie. Later segments rely on the previous end.
			sp = str.Length;
			if(ClockWise)
			{
				if(sp == 0)	
				{// First point
					if(IsPie)
						str += string.Format("{0} {1} l {2} {3} {4} {5} {6} {7} c ",x1,-y1,x2,-y2,x3,-y3,x4,-y4);
					else
						str += string.Format("{0} {1} m {2} {3} {4} {5} {6} {7} c ",x1,-y1,x2,-y2,x3,-y3,x4,-y4);
				}
				else
				{
					str += string.Format("{0} {1} {2} {3} {4} {5} c ",x2,-y2,x3,-y3,x4,-y4);
				}
			}
			else
			{
				if(sp == 0)
				{
					if(IsPie)
						str += string.Format("{0} {1} l {2} {3} {4} {5} {6} {7} c ",x4,-y4,x3,-y3,x2,-y2,x1,-y1);
					else
						str += string.Format("{0} {1} m {2} {3} {4} {5} {6} {7} c ",x4,-y4,x3,-y3,x2,-y2,x1,-y1);
				}
				else
				{
					str += string.Format("{0} {1} {2} {3} {4} {5} c ",x3,-y3,x2,-y2,x1,-y1);
				}			
			}

			return true;
		}
		/// <summary>
		/// Draws the ellipse inscribed in the StrRectangle bounds as four cubics. It starts at the
		/// left middle point and passes top, right and bottom before returning to the left, using
		/// the same 0.57 control ratio as DoArc.
		/// </summary>
		internal bool DoEllipse(Int32 DataSize, IntPtr pData)
		{
			ClsPdfOut pPdfOut = pPdf;
			int x, y, w, h;
			int width, height;
			
			string str = "";
			bool IsStockPen = true, IsStockBrush = true;

			LOGPEN pLogPen;
			LOGBRUSH pLogBrush;
			StrRectangle pRect;
			
			pRect = new StrRectangle();
			pRect = (StrRectangle) Marshal.PtrToStructure(pData,typeof(StrRectangle));
			pLogPen = GetLogPen(out IsStockPen);
			pLogBrush = GetLogBrush(out IsStockBrush);

			if(!WritingPath && IsStockPen && IsStockBrush)
				return true;

			if(!IsStockBrush) // If not a stock brush, write fill color
				WriteColor(pLogBrush.lbColor,false);
			if(!IsStockPen) // If not a stock pen, write stroke color
				WriteColor(pLogPen.lopnColor,true);

			str = string.Format("{0} w 1 J ",pLogPen.lopnWidthX);
			WritePdfText(pPdfOut,str,false);

			x = pRect.BoundsLeft;
			y = pRect.BoundsTop;
			width = pRect.BoundsRight-pRect.BoundsLeft;
			height = pRect.BoundsBottom - pRect.BoundsTop;
			w = width / 2;
			h = height / 2;

			float rat = 0.57f;
			int HalfRatioW = (int) (w*rat);
			int HalfRatioH = (int) (h*rat);

			int x1,y1,x2,y2,x3,y3,x4,y4;

			// Top left
			x1 = x;
			y1 = y+h;
			x2 = x;
			y2 = y + h - HalfRatioH;
			x3 = x + w - HalfRatioW;
			y3 = y;
			x4 = x + w;
			y4 = y;
			str += string.Format("{0} {1} m {2} {3} {4} {5} {6} {7} c ",x1,-y1,x2,-y2,x3,-y3,x4,-y4);
			// Top right
			x1 = x + w;
			y1 = y;
			x2 = x + w + HalfRatioW;
			y2 = y;
			x3 = x + width;
			y3 = y + h - HalfRatioH;
			x4 = x + width;
			y4 = y + h;
			str += string.Format("{0} {1} {2} {3} {4} {5} c ",x2,-y2,x3,-y3,x4,-y4);

			// Bottom right
			x1 = x + width;
			y1 = y + h;
			x2 = x + width;
			y2 = y + h + HalfRatioH;
			x3 = x + w + HalfRatioW;
			y3 = y + height;
			x4 = x + w;
			y4 = y + height;
			str += string.Format("{0} {1} {2} {3} {4} {5} c ",x2,-y2,x3,-y3,x4,-y4);

			// Bottom left
			x1 = x + w; 
			y1 = y + height; 
			x2 = x + w - HalfRatioW; 
			y2 = y + height; 
			x3 = x;
			y3 = y + h + HalfRatioH; 
			x4 = x; 
			y4 = y + h;

			str += string.Format("{0} {1} {2} {3} {4} {5} c ",x2,-y2,x3,-y3,x4,-y4);

			WritePdfText(pPdfOut,str,false);

			if(!WritingPath)
			{
				if(IsStockPen && !IsStockBrush)
					WritePdfText(pPdfOut,"f ", false); // Brush only
				else if(!IsStockPen && IsStockBrush)
					WritePdfText(pPdfOut,"h S ", false); // Pen only
				else
					WritePdfText(pPdfOut,"B ", false); // Pen and brush
			}
			return true;
		}

		/// <summary>
		/// Writes the current world transform as a PDF cm with the Y translation negated. Because
		/// cm concatenates onto the existing matrix, CurXm records what was last applied.
		/// </summary>
		internal bool WriteWorldTransform()
		{
			ClsPdfOut pPdfOut = pPdf;
			string str;
			XFORM m_xfWorldTrans = new XFORM();
			m_xfWorldTrans.eM11 = m_xfWorldTrans.eM22 = 1;
			m_xfWorldTrans = GetWorldTransform();

			// Windows does a B ET after every path draw which clears the path and isn't reset 
			// by scc in the matrix, so apply inverse of last to get back to where you need to be
			if(PathFlag != 0)	// If a path was being applied previously
			{
				if(CurXm.eM11 != 1.0f || CurXm.eM22 != 1.0f || CurXm.eM12 != 0.0f || CurXm.eM21 != 0.0f || CurXm.eDx != 0.0f || CurXm.eDy != 0.0f)
				{
					Matrix OldMatrix = new Matrix(CurXm.eM11,CurXm.eM12,CurXm.eM21,CurXm.eM22,CurXm.eDx,CurXm.eDy);
					if(OldMatrix.IsInvertible)
					{
						OldMatrix.Invert();
						float[] Mats = OldMatrix.Elements;
						str = string.Format("{0} {1} {2} {3} {4} {5} cm ",FloatToStr(Mats[0]),FloatToStr(Mats[1]),FloatToStr(Mats[2]),FloatToStr(Mats[3]),FloatToStr(Mats[4]),FloatToStr(-Mats[5]));
						WritePdfText(pPdfOut,str,true);
					}
				}
			}
			else // Optimization, if matrix is an identity matrix, skip it
			{
				// With no path pending, an identity transform writes nothing and leaves CurXm
				// unchanged.
				if(m_xfWorldTrans.eM11 == 1.0f && m_xfWorldTrans.eM12 == 0.0f && 
					m_xfWorldTrans.eM21 == 0.0f && m_xfWorldTrans.eM22 == 1.0f && 
					m_xfWorldTrans.eDx == 0.0f && m_xfWorldTrans.eDy == 0.0f)
					return true; // Transform is an identity matrix
			}

			// Only apply the difference in the transform scc was not reset with a restore DC
			str = string.Format("{0} {1} {2} {3} {4} {5} cm ",FloatToStr(m_xfWorldTrans.eM11),FloatToStr(m_xfWorldTrans.eM12),FloatToStr(m_xfWorldTrans.eM21),FloatToStr(m_xfWorldTrans.eM22),FloatToStr(m_xfWorldTrans.eDx),FloatToStr(-m_xfWorldTrans.eDy));
			WritePdfText(pPdfOut,str,true);

			CurXm = m_xfWorldTrans;
			return true;
		}

		/// <summary>
		/// Always writes the inverse of CurXm first, when it is invertible, then xm, then stores
		/// xm. With CurXm a uniform scale of 2, it writes 0.5 0 0 0.5 0 0 cm before the new matrix.
		/// </summary>
		internal bool ResetWorldTransform(XFORM xm)
		{
			ClsPdfOut pPdfOut = pPdf;
			string str;

			// Reset has to apply inverse first before setting new matrix transform
			// No matricies in PDF can override previous like EMF - must apply an inverse
			Matrix OldMatrix = new Matrix(CurXm.eM11,CurXm.eM12,CurXm.eM21,CurXm.eM22,CurXm.eDx,CurXm.eDy);
			if(OldMatrix.IsInvertible)
			{
				OldMatrix.Invert();
				float[] Mats = OldMatrix.Elements;
				str = string.Format("{0} {1} {2} {3} {4} {5} cm ",FloatToStr(Mats[0]),FloatToStr(Mats[1]),FloatToStr(Mats[2]),FloatToStr(Mats[3]),FloatToStr(Mats[4]),FloatToStr(-Mats[5]));
				WritePdfText(pPdfOut,str,true);
			}
			// Now apply new transform
			str = string.Format("{0} {1} {2} {3} {4} {5} cm ",FloatToStr(xm.eM11),FloatToStr(xm.eM12),FloatToStr(xm.eM21),FloatToStr(xm.eM22),FloatToStr(xm.eDx),FloatToStr(-xm.eDy));
			WritePdfText(pPdfOut,str,true);
			CurXm = xm;
			return true;
		}
		/// <summary>
		/// Converts the device-space corners to logical units with DPtoLP and records them in
		/// ClipRect, setting IntersectClipRect and clearing CropPict. No PDF output is written
		/// here.
		/// </summary>
		internal bool DoExtSelectClipRgn(StrRectangle rect)
		{
			// Get LP rect, clip then reset pdf clip region
			OP_POINT[] PointFrom = new OP_POINT[2];
			PointFrom[0].x = rect.BoundsLeft;
			PointFrom[0].y = rect.BoundsTop;
			PointFrom[1].x = rect.BoundsRight;
			PointFrom[1].y = rect.BoundsBottom;

			DPtoLP(PointFrom,2);
			ClipRect.left = PointFrom[0].x;
			ClipRect.top = PointFrom[0].y;
			ClipRect.right = PointFrom[1].x;
			ClipRect.bottom = PointFrom[1].y;
			IntersectClipRect = true;
			CropPict = false;
			return true;
		}

		/// <summary>
		/// Takes the bounds as given, without DPtoLP, and leaves CropPict unchanged.
		/// </summary>
		internal bool DoIntersectClipRect(StrRectangle rect)
		{
			// Get LP rect, clip then reset pdf clip region
			ClipRect.left = rect.BoundsLeft;
			ClipRect.right = rect.BoundsRight;
			ClipRect.top = rect.BoundsTop;
			ClipRect.bottom = rect.BoundsBottom;
			IntersectClipRect = true;
			return true;
		}

		/// <summary>
		/// The payload is an Int32 handle index followed by a LOGBRUSH. Only the brush color is
		/// kept, and the slot is marked InUse.
		/// </summary>
		internal bool DoCreateBrushIndirect(Int32 DataSize, IntPtr pData)
		{
			int i;
			if(DataSize < Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(LOGBRUSH)))
				return true;
			int Idx = Marshal.ReadInt32(pData);
			pData = pData+Marshal.SizeOf(Idx);

			if(Idx < 0) return true;

			// The table grows to Idx+1 entries, and each new slot is initialized. With size 4 and
			// Idx 6, slots 4 through 6 are created. HandleTableSize is reread from the array
			// length.
			if(Idx >= HandleTableSize)
			{
				i = HandleTableSize;
				HandleTable = ReAlloc(HandleTable,Idx+1);
				HandleTableSize = HandleTable.Length;
				// reset new idx
				for (;i<HandleTableSize;i++)
					HandleTable[i] = new StrHandleTable();
			}
			HandleTable[Idx].InUse = true;

			LOGBRUSH pLogBrush; 
			pLogBrush = new LOGBRUSH();
			pLogBrush = (LOGBRUSH) Marshal.PtrToStructure(pData,typeof(LOGBRUSH));

			HandleTable[Idx].color = pLogBrush.lbColor;
			


			return true;
		}

		/// <summary>
		/// The payload is a StrFillRgn holding ihBrush, then an RGNDATA header, then nCount RECTs.
		/// Each rectangle is filled separately in the brush's table color. Size problems return
		/// true, but a bad or unused brush index returns false.
		/// </summary>
		internal bool DoFillRgn(Int32 DataSize, IntPtr pData)
		{
			ClsPdfOut pPdfOut = pPdf;
			int		i, nCount;
			long	Indx;
			RECT	pRect = new RECT();
			string	str;
			Int32	Width, Height;
			UInt32	nColor = 0x00FFFFFF; // White

			StrFillRgn Marks;
			Marks = new StrFillRgn();
			if(DataSize < Marshal.SizeOf(typeof(StrFillRgn)) + Marshal.SizeOf(typeof(StrRgnDataHeader)))
				return true;
			Marks = (StrFillRgn) Marshal.PtrToStructure(pData,typeof(StrFillRgn));
			pData += Marshal.SizeOf(Marks);

			StrRgnDataHeader	RgnHeader;
			RgnHeader = new StrRgnDataHeader();
			RgnHeader = (StrRgnDataHeader) Marshal.PtrToStructure(pData,typeof(StrRgnDataHeader));

			nCount = RgnHeader.nCount;
			if(nCount == 0) 
				return true;
			// nRgnSize must equal nCount times the size of one rectangle, so 3 rectangles need 48
			// bytes.
			if(nCount*Marshal.SizeOf(RgnHeader.rcBound) != RgnHeader.nRgnSize ) 
				return true;
			if(nCount < 0 || Marshal.SizeOf(Marks) + Marshal.SizeOf(RgnHeader)
				+ (long)nCount * Marshal.SizeOf(typeof(RECT)) > DataSize)
				return true;

			if(Marks.ihBrush < 0 || Marks.ihBrush >= HandleTableSize) 
				return false;
			if(!HandleTable[Marks.ihBrush].InUse) 
				return false;
			
			nColor = HandleTable[Marks.ihBrush].color;

			Indx = (long) pData + Marshal.SizeOf(RgnHeader);
			for (i=0; i < nCount; i++)
			{
				pRect = (RECT) Marshal.PtrToStructure((IntPtr)Indx,typeof(RECT));
				Indx += Marshal.SizeOf(pRect);

				WriteColor(nColor,false);
				WriteColor(nColor,true);

				// The +1 includes the right and bottom edges. The rectangle 10,20,19,29 becomes 10
				// -20 10 -10 re f.
				Width = pRect.right - pRect.left+1;
				Height = pRect.bottom - pRect.top+1;

				str = string.Format("{0} {1} {2} {3} re f ",
									pRect.left,-pRect.top,Width,-Height);
				WritePdfText(pPdfOut,str,false);
			}

			return true;
		}

		/// <summary>
		/// Writes m at (x, -y) directly. Unlike DoPolyBezier16, it does not update MoveToX or
		/// MoveToY.
		/// </summary>
		internal bool DoMoveTo(int x, int y)
		{
			ClsPdfOut pPdfOut = pPdf;
			string str;
			str = string.Format("{0} {1} m ",x,-y);
			WritePdfText(pPdfOut,str,false);
			return true;
		}


	}
}
