// STAND-IN for Windows GDI (gdi32) and the DC calls of user32 (GetDC, ReleaseDC), which do not
// exist under Mono. It keeps device contexts and GDI objects in managed memory: a DC holds the
// state that the metafile records set (selected pen, brush and font, text alignment and colours,
// background mode, arc direction, mapping mode, window and viewport, world transform, clip box),
// fonts are the TrueType files under /usr/share/fonts, and bitmaps are System.Drawing bitmaps.
// Mono's System.Drawing can neither enumerate nor play metafile records, so EnumerateMetafile
// walks the EMF records itself (the bytes the Metafile was loaded from, kept in Metafile.Tag) and
// PlayRecord applies each record to the DC state. Drawing records are not rasterised.
// The window calls (FindWindow, GetWindow, SendMessage) stay user32 imports.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace CalvoTia.PD
{
    public partial class COp
    {
        /// <summary>
        /// Every GDI object and device context lives here as a managed object in one handle table,
        /// so the rest of the code can pass IntPtr handles around as it would to gdi32; only the
        /// window imports below reach native code.
        /// </summary>
        internal static class Win32
        {
            /// <summary>
            /// Clip intersects with the current clip box only for this mode; any other mode passed
            /// to Clip replaces the box.
            /// </summary>
            internal const int RGN_AND = 1;
            internal const int RGN_COPY = 5;

            #region user32 windows
            /// <summary>
            /// These imports, unlike every other member of this class, call into the native user32
            /// library.
            /// </summary>
            [DllImport("user32", CharSet = CharSet.Unicode)]
            internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

            [DllImport("user32")]
            internal static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

            [DllImport("user32", CharSet = CharSet.Unicode)]
            internal static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32", CharSet = CharSet.Unicode)]
            internal static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);
            #endregion

            #region Objects
            /// <summary>
            /// ext says which description is valid: lp for a plain pen, xp for an extended one;
            /// GetObject reads the matching field.
            /// </summary>
            private class Pen
            {
                internal pc.LOGPEN lp;
                internal pc.EXTLOGPEN xp;
                internal bool ext;
            }

            private class Brush
            {
                internal pc.LOGBRUSH lb;
            }

            private class FontObj
            {
                internal LOGFONT lf;
            }

            /// <summary>
            /// A region is at most one rectangle; empty stays true until CreateRectRgn or
            /// GetClipRgn fills rc.
            /// </summary>
            private class Rgn
            {
                internal bool empty = true;
                internal RECT rc;
            }

            private class Bmp
            {
                internal Bitmap bitmap;
            }

            /// <summary>
            /// Per-DC state that metafile records change. It starts with a white background colour,
            /// background mode 2, arc direction 1, map mode 1, an identity world transform, unit
            /// extents and no clip; the handle fields name entries in the handle table.
            /// </summary>
            private class DcState
            {
                internal IntPtr pen, brush, font, bitmap;
                internal uint textAlign, textColor, bkColor = 0xFFFFFF;
                internal int bkMode = 2, arcDirection = 1, mapMode = 1;
                internal XFORM world = new XFORM { eM11 = 1, eM22 = 1 };
                internal int winOrgX, winOrgY, winExtX = 1, winExtY = 1;
                internal int vpOrgX, vpOrgY, vpExtX = 1, vpExtY = 1;
                internal bool clip;
                internal RECT clipRc;

                /// <summary>
                /// Shallow copy: handles are copied, not the objects they name, so a restore brings
                /// back earlier selections but not earlier contents of those objects.
                /// </summary>
                internal DcState Clone()
                {
                    return (DcState)MemberwiseClone();
                }
            }

            /// <summary>
            /// s is the live state and saved holds the states pushed by SaveDC records. table maps
            /// the object indices used inside a metafile to handles made while playing it. owner
            /// and surface are set only for memory DCs.
            /// </summary>
            private class Dc
            {
                internal DcState s = new DcState();
                internal Stack<DcState> saved = new Stack<DcState>();
                internal Dictionary<int, IntPtr> table = new Dictionary<int, IntPtr>();
                internal Graphics owner;
                internal Bitmap surface;
            }

            /// <summary>
            /// One table for every handle this class gives out, shared across threads. Stock
            /// objects sit at 0x100 plus their index; created objects and GetDC handles come from
            /// nextHandle, whose first value is 0x10001, so the two ranges never meet.
            /// </summary>
            private static readonly ConcurrentDictionary<IntPtr, object> objects = new ConcurrentDictionary<IntPtr, object>();
            private static long nextHandle = 0x10000;

            private static IntPtr Add(object obj)
            {
                // Interlocked.Increment keeps handles unique when several threads create objects
                // at once.
                IntPtr h = (IntPtr)Interlocked.Increment(ref nextHandle);
                objects[h] = obj;
                return h;
            }

            /// <summary>
            /// Returns null both for an unknown handle and for one naming another kind of object,
            /// so one lookup also tests the kind.
            /// </summary>
            private static T Get<T>(IntPtr h) where T : class
            {
                object o;
                objects.TryGetValue(h, out o);
                return o as T;
            }

            /// <summary>
            /// An unknown handle yields a fresh default state that is not stored: reads see the
            /// defaults and writes are dropped.
            /// </summary>
            private static Dc DcOf(IntPtr hdc)
            {
                return Get<Dc>(hdc) ?? new Dc();
            }

            /// <summary>
            /// Gives a new DC the stock selections (black pen, brush 0, the system font and the 1x1
            /// bitmap 21) and registers it under h; GetDC and CreateCompatibleDC both go through
            /// here.
            /// </summary>
            private static Dc NewDc(IntPtr h, Dc dc)
            {
                dc.s.pen = GetStockObject(BLACK_PEN);
                dc.s.brush = GetStockObject(0);
                dc.s.font = GetStockObject(SYSTEM_FONT);
                dc.s.bitmap = GetStockObject(21);
                objects[h] = dc;
                return dc;
            }

            /// <summary>
            /// Stock objects live at handles 0x100 + index: brushes 0 to 5, pens 6 to 8, fonts 10 to
            /// 17 and the 1x1 bitmap (21) a new memory DC starts with.
            /// </summary>
            internal static IntPtr GetStockObject(int index)
            {
                // The handle is computed, not allocated, so an index always maps to the same
                // handle and the object is built only on first use.
                IntPtr h = (IntPtr)(0x100 + index);
                if (objects.ContainsKey(h))
                    return h;
                object obj = null;
                // Solid brush colours for indices 0 to 4, from white through greys to black.
                uint[] grey = { 0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0 };
                // Indices not caught by the brush tests, up to NULL_PEN, become pens: the null pen
                // gets style 5, index 6 is white and the others black.
                if (index < 5)
                    obj = new Brush { lb = new pc.LOGBRUSH { lbStyle = BS_SOLID, lbColor = grey[index] } };
                else if (index == NULL_BRUSH)
                    obj = new Brush { lb = new pc.LOGBRUSH { lbStyle = BS_NULL } };
                else if (index <= NULL_PEN)
                    obj = new Pen { lp = new pc.LOGPEN { lopnStyle = index == NULL_PEN ? 5u : 0u, lopnColor = index == 6 ? 0xFFFFFFu : 0u } };
                else if (index >= 10 && index <= 17)
                    obj = new FontObj { lf = new LOGFONT { lfHeight = 16, lfWeight = 700, lfFaceName = "System" } };
                else if (index == 21)
                    obj = new Bmp { bitmap = new Bitmap(1, 1) };
                // An index that matches no range gets the zero handle and nothing is stored.
                if (obj == null)
                    return IntPtr.Zero;
                // If two threads race here, TryAdd keeps the first object stored and both return
                // the same handle.
                objects.TryAdd(h, obj);
                return h;
            }

            /// <summary>
            /// Fills the slot that matches the object's kind and returns the handle it held, so the
            /// caller can select it back later. A region, a DC or an unknown handle leaves the
            /// state alone and returns zero.
            /// </summary>
            internal static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
            {
                DcState s = DcOf(hdc).s;
                IntPtr old = IntPtr.Zero;
                object o = Get<object>(obj);
                if (o is Pen) { old = s.pen; s.pen = obj; }
                else if (o is Brush) { old = s.brush; s.brush = obj; }
                else if (o is FontObj) { old = s.font; s.font = obj; }
                else if (o is Bmp) { old = s.bitmap; s.bitmap = obj; }
                return old;
            }

            internal static bool DeleteObject(IntPtr obj)
            {
                // Stock handles and zero lie below 0x1000 and are never removed; any non-zero one
                // of them reports success.
                if ((long)obj < 0x1000)
                    return obj != IntPtr.Zero;
                object o;
                if (!objects.TryRemove(obj, out o))
                    return false;
                Dc dc = o as Dc;
                // A memory DC hands its HDC back to the Graphics before that Graphics and its
                // surface bitmap are disposed.
                if (dc != null && dc.owner != null)
                {
                    dc.owner.ReleaseHdc(obj);
                    dc.owner.Dispose();
                    dc.surface.Dispose();
                }
                if (o is Bmp)
                    ((Bmp)o).bitmap.Dispose();
                return true;
            }

            /// <summary>
            /// Marshals the pen, brush or font description into buf and returns its byte size; with
            /// a null buf it returns only the size. A result of 0 means the handle is none of these
            /// kinds.
            /// </summary>
            internal static int GetObject(IntPtr h, int size, IntPtr buf)
            {
                object o = Get<object>(h);
                object st = null;
                if (o is Pen)
                    st = ((Pen)o).ext ? (object)((Pen)o).xp : ((Pen)o).lp;
                else if (o is Brush)
                    st = ((Brush)o).lb;
                else if (o is FontObj)
                    st = ((FontObj)o).lf;
                if (st == null)
                    return 0;
                if (buf != IntPtr.Zero)
                    Marshal.StructureToPtr(st, buf, false);
                return Marshal.SizeOf(st);
            }

            /// <summary>
            /// The typed overloads return 0 and a default struct when the handle is not of their
            /// kind.
            /// </summary>
            internal static int GetObject(IntPtr h, int size, out LOGFONT lf)
            {
                FontObj f = Get<FontObj>(h);
                lf = f != null ? f.lf : default(LOGFONT);
                return f != null ? Marshal.SizeOf(lf) : 0;
            }

            internal static int GetObject(IntPtr h, int size, out pc.LOGBRUSH lb)
            {
                Brush b = Get<Brush>(h);
                lb = b != null ? b.lb : default(pc.LOGBRUSH);
                return b != null ? Marshal.SizeOf(lb) : 0;
            }

            /// <summary>
            /// An extended pen has no LOGPEN and gives 0 here; the EXTLOGPEN overload below reads
            /// both kinds.
            /// </summary>
            internal static int GetObject(IntPtr h, int size, out pc.LOGPEN lp)
            {
                Pen p = Get<Pen>(h);
                lp = p != null && !p.ext ? p.lp : default(pc.LOGPEN);
                return p != null && !p.ext ? Marshal.SizeOf(lp) : 0;
            }

            internal static int GetObject(IntPtr h, int size, out pc.EXTLOGPEN xp)
            {
                Pen p = Get<Pen>(h);
                xp = default(pc.EXTLOGPEN);
                if (p == null)
                    return 0;
                // A plain pen is widened from its style, horizontal width and colour, so every pen
                // can be read as an EXTLOGPEN.
                xp = p.ext ? p.xp : new pc.EXTLOGPEN { elpPenStyle = p.lp.lopnStyle, elpWidth = (uint)p.lp.lopnWidthX, elpColor = p.lp.lopnColor };
                return Marshal.SizeOf(xp);
            }

            internal static IntPtr CreateFontIndirect(ref LOGFONT lf)
            {
                return Add(new FontObj { lf = lf });
            }

            /// <summary>
            /// The corners are stored as given, without ordering left against right or top against
            /// bottom.
            /// </summary>
            internal static IntPtr CreateRectRgn(int left, int top, int right, int bottom)
            {
                return Add(new Rgn { empty = false, rc = new RECT { left = left, top = top, right = right, bottom = bottom } });
            }

            internal static IntPtr CreateBitmap(int width, int height, uint planes, uint bitsPixel, byte[] bits)
            {
                // The bitmap is made at least 1x1, and a negative height is taken by its absolute
                // value.
                return Add(new Bmp { bitmap = new Bitmap(Math.Max(width, 1), Math.Max(Math.Abs(height), 1)) });
            }

            internal static IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height)
            {
                return CreateBitmap(width, height, 1, 32, null);
            }
            #endregion

            #region Device contexts
            /// <summary>
            /// Each call makes a new DC with default state and a new handle, whatever the window;
            /// ReleaseDC drops it again.
            /// </summary>
            internal static IntPtr GetDC(IntPtr hWnd)
            {
                IntPtr h = (IntPtr)Interlocked.Increment(ref nextHandle);
                NewDc(h, new Dc());
                return h;
            }

            /// <summary>
            /// Returns 1 if the handle was in the table and 0 otherwise; the DC's saved states and
            /// object table go with it.
            /// </summary>
            internal static int ReleaseDC(IntPtr hWnd, IntPtr hdc)
            {
                object o;
                return objects.TryRemove(hdc, out o) ? 1 : 0;
            }

            /// <summary>
            /// A memory DC is a real System.Drawing HDC (of a 1x1 bitmap), so Graphics.FromHdc
            /// accepts it; DeleteObject releases it.
            /// </summary>
            internal static IntPtr CreateCompatibleDC(IntPtr hdc)
            {
                // The surface exists to obtain an HDC. Drawing state and the selected bitmap are
                // kept in the Dc, which starts with the stock 1x1 bitmap rather than this surface.
                Dc dc = new Dc();
                dc.surface = new Bitmap(1, 1);
                dc.owner = Graphics.FromImage(dc.surface);
                // The DC is keyed by the real HDC value, so the same handle works both in this
                // table and with Graphics.FromHdc in BitBlt.
                IntPtr h = dc.owner.GetHdc();
                NewDc(h, dc);
                return h;
            }

            /// <summary>
            /// Fixed answers: 96 dpi on both axes and one 32-bit plane; every other index gives 0.
            /// </summary>
            internal static int GetDeviceCaps(IntPtr hdc, int index)
            {
                switch (index)
                {
                    case 88:    // LOGPIXELSX
                    case 90:    // LOGPIXELSY
                        return 96;
                    case 12:    // BITSPIXEL
                        return 32;
                    case 14:    // PLANES
                        return 1;
                }
                return 0;
            }

            /// <summary>
            /// Always succeeds; an unknown hdc gives the identity transform of a fresh state.
            /// </summary>
            internal static bool GetWorldTransform(IntPtr hdc, out XFORM xm)
            {
                xm = DcOf(hdc).s.world;
                return true;
            }

            /// <summary>
            /// These getters read the live state, which PlayRecord changes as records are applied.
            /// </summary>
            internal static uint GetTextAlign(IntPtr hdc)
            {
                return DcOf(hdc).s.textAlign;
            }

            internal static uint GetTextColor(IntPtr hdc)
            {
                return DcOf(hdc).s.textColor;
            }

            internal static uint GetBkColor(IntPtr hdc)
            {
                return DcOf(hdc).s.bkColor;
            }

            internal static int GetBkMode(IntPtr hdc)
            {
                return DcOf(hdc).s.bkMode;
            }

            internal static int GetArcDirection(IntPtr hdc)
            {
                return DcOf(hdc).s.arcDirection;
            }

            /// <summary>
            /// Window and viewport extents in force for the mapping mode; the fixed modes map
            /// their unit to 96 dpi with y growing upward.
            /// </summary>
            private static void Extents(DcState s, out double wx, out double wy, out double vx, out double vy)
            {
                // Logical units per 96 device pixels for map modes 2 to 6; entries 0 and 1 only
                // pad the array so the mode can index it.
                int[] units = { 0, 0, 254, 2540, 100, 1000, 1440 };
                wx = s.winExtX; wy = s.winExtY; vx = s.vpExtX; vy = s.vpExtY;
                // Map mode 1 ignores the stored extents, so one logical unit is one device unit.
                if (s.mapMode == 1)
                    wx = wy = vx = vy = 1;
                else if (s.mapMode >= 2 && s.mapMode <= 6)
                {
                    // Example: in mode 3 a logical distance of 2540 spans 96 device pixels, and
                    // the negative viewport extent makes y grow upward. Modes outside 1 to 6 keep
                    // the extents set by records.
                    wx = wy = units[s.mapMode];
                    vx = 96;
                    vy = -96;
                }
            }

            /// <summary>
            /// Maps points in place: first the world transform, then window to viewport, device =
            /// (x − winOrg) · vpExt / winExt + vpOrg, rounded to an integer. Example in mode 1 with
            /// window origin (10, 0) and viewport origin 0: logical (15, 4) becomes device (5, 4).
            /// </summary>
            internal static bool LPtoDP(IntPtr hdc, OP_POINT[] pt, int count)
            {
                DcState s = DcOf(hdc).s;
                double wx, wy, vx, vy;
                Extents(s, out wx, out wy, out vx, out vy);
                XFORM m = s.world;
                for (int i = 0; i < count; i++)
                {
                    double x = pt[i].x * m.eM11 + pt[i].y * m.eM21 + m.eDx;
                    double y = pt[i].x * m.eM12 + pt[i].y * m.eM22 + m.eDy;
                    pt[i].x = (int)Math.Round((x - s.winOrgX) * vx / wx + s.vpOrgX);
                    pt[i].y = (int)Math.Round((y - s.winOrgY) * vy / wy + s.vpOrgY);
                }
                return true;
            }

            /// <summary>
            /// Undoes the viewport mapping, then solves the 2x2 world matrix through its
            /// determinant; translation is taken off before that step.
            /// </summary>
            internal static bool DPtoLP(IntPtr hdc, OP_POINT[] pt, int count)
            {
                DcState s = DcOf(hdc).s;
                double wx, wy, vx, vy;
                Extents(s, out wx, out wy, out vx, out vy);
                XFORM m = s.world;
                // A singular world transform returns false and leaves the points untouched.
                double det = m.eM11 * m.eM22 - m.eM12 * m.eM21;
                if (det == 0)
                    return false;
                for (int i = 0; i < count; i++)
                {
                    double x = (pt[i].x - s.vpOrgX) * wx / vx + s.winOrgX - m.eDx;
                    double y = (pt[i].y - s.vpOrgY) * wy / vy + s.winOrgY - m.eDy;
                    // Inverse matrix applied to a row vector. Example: for a pure scale of 2 (det
                    // 4), device (10, 6) comes back as (5, 3).
                    pt[i].x = (int)Math.Round((x * m.eM22 - y * m.eM21) / det);
                    pt[i].y = (int)Math.Round((y * m.eM11 - x * m.eM12) / det);
                }
                return true;
            }

            /// <summary>
            /// Copies the clip box, which is kept in device units, into hrgn and returns 1. With no
            /// clip or no such region it returns 0 and hrgn is untouched.
            /// </summary>
            internal static int GetClipRgn(IntPtr hdc, IntPtr hrgn)
            {
                DcState s = DcOf(hdc).s;
                Rgn r = Get<Rgn>(hrgn);
                if (r == null || !s.clip)
                    return 0;
                r.empty = false;
                r.rc = s.clipRc;
                return 1;
            }

            /// <summary>
            /// Region data as one rectangle: a 32-byte header (size, type, count, size of rects,
            /// bounds) followed by the rectangle.
            /// </summary>
            internal static int GetRegionData(IntPtr hrgn, int count, IntPtr buf)
            {
                Rgn r = Get<Rgn>(hrgn);
                if (r == null)
                    return 0;
                // An empty region gets only the header: need is 32 bytes for an empty region and
                // 48 for one rectangle.
                int n = r.empty ? 0 : 1;
                int need = 32 + 16 * n;
                // A null or too small buffer gets only the required size, so callers ask first and
                // then call again.
                if (buf == IntPtr.Zero || count < need)
                    return need;
                // The header words are 32, 1, the rectangle count, the rectangle bytes and then
                // the bounds; the rectangle follows as the last four. For an empty region need / 4
                // is 8, so only the header is copied.
                int[] data = { 32, 1, n, 16 * n, r.rc.left, r.rc.top, r.rc.right, r.rc.bottom,
                                 r.rc.left, r.rc.top, r.rc.right, r.rc.bottom };
                Marshal.Copy(data, 0, buf, need / 4);
                return need;
            }
            #endregion

            #region Metafile records
            /// <summary>
            /// Calls proc for each EMF record, as Graphics.EnumerateMetafile does: the record type,
            /// the size after the 8-byte header and a pointer to that data (zero when empty).
            /// </summary>
            internal static void EnumerateMetafile(Graphics g, Metafile mf, Rectangle dest, Graphics.EnumerateMetafileProc proc)
            {
                // Enumeration works only when the Metafile's Tag holds the EMF bytes; otherwise
                // proc is never called.
                byte[] emf = mf.Tag as byte[];
                if (emf == null)
                    return;
                // Pinned so the data pointers given to proc stay valid while it runs; they are not
                // valid after this method returns.
                GCHandle pin = GCHandle.Alloc(emf, GCHandleType.Pinned);
                try
                {
                    long start = (long)pin.AddrOfPinnedObject();
                    int pos = 0;
                    while (pos + 8 <= emf.Length)
                    {
                        int type = BitConverter.ToInt32(emf, pos);
                        int size = BitConverter.ToInt32(emf, pos + 4);
                        // A size under 8, or one reaching past the end, ends the walk; this keeps
                        // a bad size from looping in place or reading outside the array.
                        if (size < 8 || pos + size > emf.Length)
                            break;
                        // Example: a 20-byte record at offset 100 is passed with size 12 and a
                        // pointer to byte 108.
                        IntPtr data = size > 8 ? (IntPtr)(start + pos + 8) : IntPtr.Zero;
                        // Flags is always 0 and the callback data null. The walk stops when proc
                        // returns false, or right after proc has been given a record of type 14.
                        if (!proc((EmfPlusRecordType)type, 0, size - 8, data, null) || type == 14)
                            break;
                        pos += size;
                    }
                }
                finally
                {
                    pin.Free();
                }
            }

            /// <summary>
            /// Applies one EMF record to the state of hdc; records that only draw leave it as it is.
            /// </summary>
            internal static void PlayRecord(IntPtr hdc, EmfPlusRecordType type, int flags, int size, byte[] d)
            {
                // d holds the record bytes after the 8-byte header; a and b are its first two
                // 32-bit integers, and b is 0 when only four bytes are present.
                Dc dc = Get<Dc>(hdc);
                // A record without data can still be a SaveDC, which pushes a copy of the current
                // state; nothing else happens without data or for an unknown hdc.
                if (dc == null || size < 4 || d == null)
                {
                    if (dc != null && type == EmfPlusRecordType.EmfSaveDC)
                        dc.saved.Push(dc.s.Clone());
                    return;
                }
                DcState s = dc.s;
                int a = BitConverter.ToInt32(d, 0);
                int b = size >= 8 ? BitConverter.ToInt32(d, 4) : 0;
                switch ((int)type)
                {
                    // Origins apply in every map mode, but the stored extents are used only in
                    // modes outside 1 to 6.
                    case 9: s.winExtX = a; s.winExtY = b; break;
                    case 10: s.winOrgX = a; s.winOrgY = b; break;
                    case 11: s.vpExtX = a; s.vpExtY = b; break;
                    case 12: s.vpOrgX = a; s.vpOrgY = b; break;
                    case 17: s.mapMode = a; break;
                    case 18: s.bkMode = a; break;
                    case 22: s.textAlign = (uint)a; break;
                    case 24: s.textColor = (uint)a; break;
                    case 25: s.bkColor = (uint)a; break;
                    case 57: s.arcDirection = a; break;
                    // Both corners go through LPtoDP with the current transforms, so the stored
                    // box is in device units before it is intersected with any existing clip.
                    case 30:    // IntersectClipRect, in logical units
                        OP_POINT[] pt = { new OP_POINT { x = a, y = b }, new OP_POINT { x = BitConverter.ToInt32(d, 8), y = BitConverter.ToInt32(d, 12) } };
                        LPtoDP(hdc, pt, 2);
                        Clip(s, new RECT { left = pt[0].x, top = pt[0].y, right = pt[1].x, bottom = pt[1].y }, RGN_AND);
                        break;
                    case 75:    // ExtSelectClipRgn: cbRgnData, mode, region header with its bounds
                        // A zero region size removes the clip. Otherwise the region's bounds, 16
                        // bytes into its header, become the clip, combined using the mode in b.
                        // Data shorter than 40 bytes leaves the clip as it was.
                        if (a == 0)
                            s.clip = false;
                        else if (size >= 40)
                            Clip(s, new RECT { left = BitConverter.ToInt32(d, 24), top = BitConverter.ToInt32(d, 28), right = BitConverter.ToInt32(d, 32), bottom = BitConverter.ToInt32(d, 36) }, b);
                        break;
                    case 34:    // RestoreDC, relative (negative) or absolute
                        // A negative value pops that many states and a positive one names an
                        // absolute level. Example with three saved states: −1 pops one, and 2 pops
                        // 3 − 2 + 1 = 2. Popping stops early when the stack runs out.
                        int pops = a < 0 ? -a : dc.saved.Count - a + 1;
                        for (int i = 0; i < pops && dc.saved.Count > 0; i++)
                            dc.s = dc.saved.Pop();
                        break;
                    case 35: s.world = Xform(d, 0); break;
                    case 36:    // ModifyWorldTransform
                        // The mode follows the six floats at offset 24; a record without it resets
                        // to identity. Mode 2 applies the record's matrix before the current one,
                        // mode 3 after it, and mode 4 replaces it.
                        int mode = size >= 28 ? BitConverter.ToInt32(d, 24) : 1;
                        XFORM x = Xform(d, 0);
                        if (mode == 1)
                            s.world = new XFORM { eM11 = 1, eM22 = 1 };
                        else if (mode == 2)
                            s.world = Multiply(x, s.world);
                        else if (mode == 3)
                            s.world = Multiply(s.world, x);
                        else if (mode == 4)
                            s.world = x;
                        break;
                    case 37:    // SelectObject
                        IntPtr h;
                        // A set high bit means a stock object whose index is in the low 31 bits.
                        // Otherwise the index is looked up in this DC's table, and an unknown
                        // index gives the zero handle, which SelectObject ignores.
                        if ((a & 0x80000000) != 0)
                            h = GetStockObject(a & 0x7FFFFFFF);
                        else
                            dc.table.TryGetValue(a, out h);
                        SelectObject(hdc, h);
                        break;
                    case 40:    // DeleteObject
                        // Only objects created while playing can be deleted this way; stock
                        // indices never enter the table.
                        if (dc.table.TryGetValue(a, out h))
                        {
                            DeleteObject(h);
                            dc.table.Remove(a);
                        }
                        break;
                    case 38:    // CreatePen
                        // Layout: index, style, width x, width y and colour, 20 bytes in all;
                        // shorter records create nothing.
                        if (size >= 20)
                            dc.table[a] = Add(new Pen { lp = new pc.LOGPEN { lopnStyle = (uint)b, lopnWidthX = BitConverter.ToInt32(d, 8), lopnWidthY = BitConverter.ToInt32(d, 12), lopnColor = BitConverter.ToUInt32(d, 16) } });
                        break;
                    case 95:    // ExtCreatePen: after the four bitmap fields come style, width, brush style, colour
                        // The pen fields start at offset 20, after the index and the four bitmap
                        // fields, so 36 bytes are needed.
                        if (size >= 36)
                            dc.table[a] = Add(new Pen { ext = true, xp = new pc.EXTLOGPEN { elpPenStyle = BitConverter.ToUInt32(d, 20), elpWidth = BitConverter.ToUInt32(d, 24), elpBrushStyle = BitConverter.ToUInt32(d, 28), elpColor = BitConverter.ToUInt32(d, 32) } });
                        break;
                    case 39:    // CreateBrushIndirect
                        // Layout: index, style, colour and hatch, 16 bytes.
                        if (size >= 16)
                            dc.table[a] = Add(new Brush { lb = new pc.LOGBRUSH { lbStyle = (uint)b, lbColor = BitConverter.ToUInt32(d, 8), lbHatch = BitConverter.ToUInt32(d, 12) } });
                        break;
                    case 82:    // ExtCreateFontIndirectW: index, then LOGFONTW
                        // 96 bytes cover the index, 28 bytes of numeric fields and the 64-byte
                        // face name, which is cut at its first NUL.
                        if (size >= 96)
                        {
                            LOGFONT lf = new LOGFONT
                            {
                                lfHeight = b, lfWidth = BitConverter.ToInt32(d, 8), lfEscapement = BitConverter.ToInt32(d, 12),
                                lfOrientation = BitConverter.ToInt32(d, 16), lfWeight = BitConverter.ToInt32(d, 20),
                                lfItalic = d[24], lfUnderline = d[25], lfStrikeOut = d[26], lfCharSet = d[27],
                                lfOutPrecision = d[28], lfClipPrecision = d[29], lfQuality = d[30], lfPitchAndFamily = d[31],
                                lfFaceName = Encoding.Unicode.GetString(d, 32, Math.Min(64, size - 32)).Split('\0')[0]
                            };
                            dc.table[a] = CreateFontIndirect(ref lf);
                        }
                        break;
                }
            }

            /// <summary>
            /// With RGN_AND and an existing clip the new box is intersected with the old one; every
            /// other case replaces it. Example: clip (0,0,100,100) ANDed with (50,−10,200,80) gives
            /// (50,0,100,80).
            /// </summary>
            private static void Clip(DcState s, RECT rc, int mode)
            {
                if (mode == RGN_AND && s.clip)
                {
                    rc.left = Math.Max(rc.left, s.clipRc.left);
                    rc.top = Math.Max(rc.top, s.clipRc.top);
                    rc.right = Math.Min(rc.right, s.clipRc.right);
                    rc.bottom = Math.Min(rc.bottom, s.clipRc.bottom);
                }
                s.clip = true;
                s.clipRc = rc;
            }

            /// <summary>
            /// Six 32-bit floats from offset o, read by BitConverter in the machine's byte order.
            /// </summary>
            private static XFORM Xform(byte[] d, int o)
            {
                return new XFORM
                {
                    eM11 = BitConverter.ToSingle(d, o), eM12 = BitConverter.ToSingle(d, o + 4), eM21 = BitConverter.ToSingle(d, o + 8),
                    eM22 = BitConverter.ToSingle(d, o + 12), eDx = BitConverter.ToSingle(d, o + 16), eDy = BitConverter.ToSingle(d, o + 20)
                };
            }

            /// <summary>
            /// Product for row vectors: a point is transformed by p first and then by q. Example:
            /// with p a translation by (5, 0) and q a scale by 2, eDx is 10, so the translation is
            /// scaled too.
            /// </summary>
            private static XFORM Multiply(XFORM p, XFORM q)
            {
                return new XFORM
                {
                    eM11 = p.eM11 * q.eM11 + p.eM12 * q.eM21, eM12 = p.eM11 * q.eM12 + p.eM12 * q.eM22,
                    eM21 = p.eM21 * q.eM11 + p.eM22 * q.eM21, eM22 = p.eM21 * q.eM12 + p.eM22 * q.eM22,
                    eDx = p.eDx * q.eM11 + p.eDy * q.eM21 + q.eDx, eDy = p.eDx * q.eM12 + p.eDy * q.eM22 + q.eDy
                };
            }
            #endregion

            #region Fonts
            /// <summary>
            /// The TrueType file standing for the font selected into hdc, and its em size in
            /// logical units (a negative height is the em, a positive one the cell height).
            /// </summary>
            private static TtFont FontOf(IntPtr hdc, out double em, out LOGFONT lf)
            {
                // With no font selected, a 16-unit "System" font is assumed and matched like any
                // other name.
                FontObj f = Get<FontObj>(DcOf(hdc).s.font) ?? new FontObj { lf = new LOGFONT { lfHeight = 16, lfFaceName = "System" } };
                lf = f.lf;
                // Bold means a weight above FW_REGULAR, and any non-zero lfItalic means italic.
                TtFont tt = TtFont.Match(lf.lfFaceName, lf.lfWeight > FW_REGULAR, lf.lfItalic != 0);
                // A positive height is the cell: em = height · unitsPerEm / (ascender −
                // descender). Example: unitsPerEm 2048, ascender 1901, descender −483 and height
                // 16 give em ≈ 13.7. Height 0, or a positive height with no font found, uses 16.
                if (lf.lfHeight < 0)
                    em = -lf.lfHeight;
                else if (lf.lfHeight > 0 && tt != null)
                    em = (double)lf.lfHeight * tt.unitsPerEm / (tt.ascender - tt.descender);
                else
                    em = 16;
                return tt;
            }

            internal static bool GetTextMetrics(IntPtr hdc, out TEXTMETRIC tm)
            {
                double em;
                LOGFONT lf;
                TtFont tt = FontOf(hdc, out em, out lf);
                // The italic flag is filled even on failure; ascent and descent are filled only
                // when a font file was found.
                tm = new TEXTMETRIC { tmItalic = lf.lfItalic, tmPitchAndFamily = 7 };
                if (tt == null)
                    return false;
                // Font units are scaled by em / unitsPerEm: with em 16, unitsPerEm 2048 and
                // ascender 1901 the ascent is 14.85, rounded to 15.
                tm.tmAscent = (int)Math.Round(tt.ascender * em / tt.unitsPerEm);
                tm.tmDescent = (int)Math.Round(-tt.descender * em / tt.unitsPerEm);
                return true;
            }

            internal static bool GetCharWidth(IntPtr hdc, uint first, uint last, int[] widths)
            {
                double em;
                LOGFONT lf;
                TtFont tt = FontOf(hdc, out em, out lf);
                if (tt == null)
                    return false;
                // widths needs room for last − first + 1 entries; each advance is scaled and
                // rounded on its own.
                for (uint c = first; c <= last; c++)
                    widths[c - first] = (int)Math.Round(tt.Advance(tt.Glyph((int)c)) * em / tt.unitsPerEm);
                return true;
            }

            internal static bool GetTextExtentPoint(IntPtr hdc, ushort[] str, int len, out SIZE size)
            {
                double em;
                LOGFONT lf;
                TtFont tt = FontOf(hdc, out em, out lf);
                size = new SIZE();
                if (tt == null)
                    return false;
                // The width sums separately rounded advances without kerning, so it can differ by
                // a few units from rounding the total.
                for (int i = 0; i < len; i++)
                    size.cx += (int)Math.Round(tt.Advance(tt.Glyph(str[i])) * em / tt.unitsPerEm);
                // The height is the font's full cell, ascender minus descender, scaled the same
                // way.
                size.cy = (int)Math.Round((tt.ascender - tt.descender) * em / tt.unitsPerEm);
                return true;
            }

            internal static int GetTextFace(IntPtr hdc, int count, char[] face)
            {
                double em;
                LOGFONT lf;
                FontOf(hdc, out em, out lf);
                // The name comes from the selected LOGFONT, not from the matched file, so it stays
                // the requested face even when another font was used. At most count − 1 characters
                // are copied, and their number is returned.
                string name = lf.lfFaceName ?? "";
                int len = Math.Min(name.Length, count - 1);
                name.CopyTo(0, face, 0, len);
                return len;
            }

            internal static int GetGlyphIndices(IntPtr hdc, ushort[] str, int count, ushort[] glyphs, int flags)
            {
                double em;
                LOGFONT lf;
                TtFont tt = FontOf(hdc, out em, out lf);
                if (tt == null)
                    return -1;
                for (int i = 0; i < count; i++)
                {
                    int g = tt.Glyph(str[i]);
                    // Bit 1 of flags turns characters the font has no glyph for into 0xFFFF
                    // instead of glyph 0.
                    glyphs[i] = (ushort)(g == 0 && (flags & 1) != 0 ? 0xFFFF : g);
                }
                return count;
            }

            /// <summary>
            /// Left-to-right placement: glyph i is character i. Returns the extent, width in the
            /// low word and height in the high word.
            /// </summary>
            internal static int GetCharacterPlacement(IntPtr hdc, ushort[] str, int count, int maxExtent, ref GCP_RESULTS results, int flags)
            {
                SIZE size;
                ushort[] glyphs = new ushort[count];
                // Glyph indices and the extent both come from the selected font; if either fails
                // the result is 0.
                if (GetGlyphIndices(hdc, str, count, glyphs, 0) < 0 || !GetTextExtentPoint(hdc, str, count, out size))
                    return 0;
                // Writes glyph i and order i for each character up to the caller's nGlyphs,
                // skipping null arrays; nGlyphs is then lowered to count when count is smaller.
                for (int i = 0; i < Math.Min(count, results.nGlyphs); i++)
                {
                    if (results.lpGlyphs != IntPtr.Zero)
                        Marshal.WriteInt16(results.lpGlyphs, 2 * i, (short)glyphs[i]);
                    if (results.lpOrder != IntPtr.Zero)
                        Marshal.WriteInt32(results.lpOrder, 4 * i, i);
                }
                results.nGlyphs = Math.Min(count, results.nGlyphs);
                // Example: an extent of 130 by 19 returns 0x00130082; widths above 65535 lose
                // their high bits.
                return (size.cy << 16) | (size.cx & 0xFFFF);
            }

            /// <summary>
            /// Bytes of one table of the selected font (tag packed with its first letter in the low
            /// byte; 0 for the whole file); returns the size, or 0xFFFFFFFF when there is no such
            /// table.
            /// </summary>
            internal static uint GetFontData(IntPtr hdc, uint table, uint offset, byte[] buffer, uint length)
            {
                double em;
                LOGFONT lf;
                TtFont tt = FontOf(hdc, out em, out lf);
                // With no font, a named table the file lacks, or an offset past the data, the
                // result is 0xFFFFFFFF.
                int start = 0, len = tt != null ? tt.data.Length : 0;
                if (tt == null || (table != 0 && !tt.Table(table, out start, out len)) || offset > len)
                    return 0xFFFFFFFF;
                len -= (int)offset;
                // A null buffer or zero length asks only for the bytes from offset to the end.
                // Example: a 100-byte table at offset 40 reports 60, and with length 30 it copies
                // 30 and returns 30.
                if (buffer == null || length == 0)
                    return (uint)len;
                len = Math.Min(len, (int)length);
                Array.Copy(tt.data, start + (int)offset, buffer, 0, len);
                return (uint)len;
            }

            /// <summary>
            /// Copies through a managed array; nothing is written to buffer when the result is
            /// 0xFFFFFFFF.
            /// </summary>
            internal static uint GetFontData(IntPtr hdc, uint table, uint offset, IntPtr buffer, uint length)
            {
                if (buffer == IntPtr.Zero || length == 0)
                    return GetFontData(hdc, table, offset, (byte[])null, 0);
                byte[] data = new byte[length];
                uint len = GetFontData(hdc, table, offset, data, length);
                if (len != 0xFFFFFFFF)
                    Marshal.Copy(data, 0, buffer, (int)len);
                return len;
            }

            /// <summary>
            /// A TrueType file: its tables, metrics, advance widths and Unicode cmap (format 4).
            /// </summary>
            private class TtFont
            {
                /// <summary>
                /// The whole font file; table offsets point into it, and every reader below decodes
                /// it big-endian, as the TrueType format requires.
                /// </summary>
                internal byte[] data;
                internal string family;
                internal bool bold, italic;
                internal int unitsPerEm, ascender, descender;
                /// <summary>
                /// Maps a table tag, its four ASCII bytes packed by BitConverter, to its offset and
                /// length.
                /// </summary>
                private Dictionary<uint, int[]> tables = new Dictionary<uint, int[]>();
                /// <summary>
                /// cmap is the offset of the chosen format-4 subtable, or −1 when there is none, in
                /// which case every character maps to glyph 0.
                /// </summary>
                private int cmap = -1, hmtx, numHMetrics;

                /// <summary>
                /// Loaded once by Match under sync and shared by all DCs.
                /// </summary>
                private static List<TtFont> faces;
                private static readonly object sync = new object();

                private int U16(int o) { return (data[o] << 8) | data[o + 1]; }
                private int S16(int o) { return (short)U16(o); }
                /// <summary>
                /// S32 joins two unsigned halves, so the result keeps the bit pattern of the 32-bit
                /// offsets and lengths read from the table records.
                /// </summary>
                private int S32(int o) { return (U16(o) << 16) | U16(o + 2); }

                private TtFont(byte[] bytes)
                {
                    data = bytes;
                    // The number of tables sits at byte 4. The directory follows at byte 12 in
                    // 16-byte records of tag, checksum, offset and length.
                    int n = U16(4);
                    for (int i = 0; i < n; i++)
                    {
                        int o = 12 + 16 * i;
                        tables[BitConverter.ToUInt32(data, o)] = new int[] { S32(o + 8), S32(o + 12) };
                    }
                    int head, hhea, cm, name, len;
                    Table("head", out head, out len);
                    Table("hhea", out hhea, out len);
                    // head gives unitsPerEm and the style bits (bit 0 bold, bit 1 italic); hhea
                    // gives the ascender, the descender and the count of long horizontal metrics.
                    unitsPerEm = U16(head + 18);
                    bold = (U16(head + 44) & 1) != 0;
                    italic = (U16(head + 44) & 2) != 0;
                    ascender = S16(hhea + 4);
                    descender = S16(hhea + 6);
                    numHMetrics = U16(hhea + 34);
                    Table("hmtx", out hmtx, out len);
                    if (Table("cmap", out cm, out len))
                    {
                        for (int i = 0; i < U16(cm + 2); i++)
                        {
                            int rec = cm + 4 + 8 * i, sub = cm + S32(rec + 4);
                            // Takes a subtable for platform 3 with encoding 0 or 1 in format 4;
                            // when several match, the last one wins.
                            if (U16(rec) == 3 && U16(rec + 2) <= 1 && U16(sub) == 4)
                                cmap = sub;
                        }
                    }
                    if (Table("name", out name, out len))
                    {
                        // Strings start at the storage offset. The first record for platform 3
                        // with name ID 1 supplies the family, decoded as big-endian UTF-16.
                        int strings = name + U16(name + 4);
                        for (int i = 0; i < U16(name + 2) && family == null; i++)
                        {
                            int rec = name + 6 + 12 * i;
                            if (U16(rec) == 3 && U16(rec + 6) == 1)
                                family = Encoding.BigEndianUnicode.GetString(data, strings + U16(rec + 10), U16(rec + 8));
                        }
                    }
                }

                private bool Table(string tag, out int start, out int len)
                {
                    // Packs the four ASCII bytes the same way as the directory keys, so "head"
                    // finds the entry stored under the file's raw tag.
                    return Table(BitConverter.ToUInt32(Encoding.ASCII.GetBytes(tag), 0), out start, out len);
                }

                internal bool Table(uint tag, out int start, out int len)
                {
                    int[] t;
                    bool found = tables.TryGetValue(tag, out t);
                    start = found ? t[0] : 0;
                    len = found ? t[1] : 0;
                    return found;
                }

                internal int Glyph(int ch)
                {
                    if (cmap < 0)
                        return 0;
                    // Format-4 layout: segment count × 2 at offset 6 and end codes at 14, then a
                    // 2-byte pad, then start codes, deltas and range offsets, each segs entries
                    // long.
                    int segs = U16(cmap + 6) / 2, ends = cmap + 14, starts = ends + 2 * segs + 2;
                    for (int i = 0; i < segs; i++)
                    {
                        // Segments are sorted by end code, so the first one whose end is not below
                        // ch is the only one that can hold it; a character below that segment's
                        // start has no glyph.
                        if (U16(ends + 2 * i) < ch)
                            continue;
                        int first = U16(starts + 2 * i), delta = U16(starts + 2 * segs + 2 * i);
                        int rangeAt = starts + 4 * segs + 2 * i, range = U16(rangeAt);
                        if (ch < first)
                            return 0;
                        // Deltas are read unsigned, but the 16-bit mask gives the same result as
                        // signed addition. Example: delta 65507 and ch 65 give (65 + 65507) &
                        // 0xFFFF = 36.
                        if (range == 0)
                            return (ch + delta) & 0xFFFF;
                        // A non-zero range offset is counted from its own slot and points into the
                        // glyph array; a 0 found there means no glyph, otherwise the delta is
                        // added.
                        int g = U16(rangeAt + range + 2 * (ch - first));
                        return g == 0 ? 0 : (g + delta) & 0xFFFF;
                    }
                    return 0;
                }

                internal int Advance(int glyph)
                {
                    // Each hmtx entry is 4 bytes with the advance first; glyphs past the last long
                    // metric share its advance.
                    return U16(hmtx + 4 * Math.Min(glyph, numHMetrics - 1));
                }

                /// <summary>
                /// The installed font of that family and style; a face that is not installed is
                /// replaced by DejaVu Sans, as the Windows font mapper replaces missing faces.
                /// </summary>
                internal static TtFont Match(string face, bool bold, bool italic)
                {
                    // The lock covers both the one-time scan and the search, so concurrent first
                    // calls load the fonts only once.
                    lock (sync)
                    {
                        if (faces == null)
                        {
                            faces = new List<TtFont>();
                            // Every .ttf under /usr/share/fonts is read fully into memory; a
                            // missing directory leaves the list empty, and every match is then
                            // null.
                            string[] files = Directory.Exists("/usr/share/fonts") ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories) : new string[0];
                            foreach (string file in files)
                            {
                                // A file that fails to parse is skipped.
                                try
                                {
                                    faces.Add(new TtFont(File.ReadAllBytes(file)));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        TtFont best = null;
                        int bestScore = -1;
                        foreach (TtFont f in faces)
                        {
                            // The score is 8 for the requested family or 4 for DejaVu Sans, plus 2
                            // if boldness matches and 1 if italic matches, so family outranks
                            // style. Example: asking for an uninstalled family in bold upright
                            // picks DejaVu Sans Bold with 7. Ties keep the first file found.
                            int score = (string.Compare(f.family, face, true) == 0 ? 8 : string.Compare(f.family, "DejaVu Sans", true) == 0 ? 4 : 0)
                                + (f.bold == bold ? 2 : 0) + (f.italic == italic ? 1 : 0);
                            if (score > bestScore)
                            {
                                best = f;
                                bestScore = score;
                            }
                        }
                        return best;
                    }
                }
            }
            #endregion

            #region Bitmaps
            /// <summary>
            /// Sets the bitmap from a DIB (any depth or compression System.Drawing reads in a BMP
            /// file); returns the scan lines set, 0 on failure.
            /// </summary>
            internal static int SetDIBits(IntPtr hdc, IntPtr hbmp, uint start, uint lines, IntPtr bits, IntPtr bmi, uint usage)
            {
                Bmp target = Get<Bmp>(hbmp);
                if (target == null)
                    return 0;
                // Only the fixed BITMAPINFOHEADER fields are read into bi; the bytes copied below
                // also include any palette and masks that follow it.
                BITMAPINFOHEADER bi = (BITMAPINFOHEADER)Marshal.PtrToStructure(bmi, typeof(BITMAPINFOHEADER));
                // For 8 bits or fewer the palette has biClrUsed entries, or 2^bits when that is 0;
                // deeper formats have no palette. Compression 3 adds three 4-byte masks.
                int colors = bi.biBitCount <= 8 ? (bi.biClrUsed != 0 ? (int)bi.biClrUsed : 1 << bi.biBitCount) : 0;
                int info = (int)bi.biSize + 4 * colors + (bi.biCompression == 3 ? 12 : 0);
                // When biSizeImage is 0, rows are padded to 4 bytes: width 10 at 24 bits gives
                // (240 + 31) / 32 · 4 = 32 bytes a row, and |height| 5 gives 160 bytes.
                int size = bi.biSizeImage != 0 ? (int)bi.biSizeImage : ((bi.biWidth * bi.biBitCount + 31) / 32) * 4 * Math.Abs(bi.biHeight);
                // Wraps the DIB as a BMP file, a 14-byte header with 'BM', the total size at 2 and
                // the pixel offset at 10, so System.Drawing can decode it.
                byte[] file = new byte[14 + info + size];
                file[0] = (byte)'B';
                file[1] = (byte)'M';
                BitConverter.GetBytes(file.Length).CopyTo(file, 2);
                BitConverter.GetBytes(14 + info).CopyTo(file, 10);
                Marshal.Copy(bmi, file, 14, info);
                Marshal.Copy(bits, file, 14 + info, size);
                try
                {
                    // The decoded image is stretched to the target's size; start and lines only
                    // decide the return value.
                    using (Bitmap src = new Bitmap(new MemoryStream(file)))
                    using (Graphics g = Graphics.FromImage(target.bitmap))
                        g.DrawImage(src, 0, 0, target.bitmap.Width, target.bitmap.Height);
                }
                catch (Exception)
                {
                    // Any decode or draw failure gives 0.
                    return 0;
                }
                return (int)lines;
            }

            /// <summary>
            /// Reads the bitmap as a bottom-up 24-bit DIB; without a buffer only biSizeImage is
            /// filled in.
            /// </summary>
            internal static int GetDIBits(IntPtr hdc, IntPtr hbmp, uint start, uint lines, byte[] bits, ref BITMAPINFOHEADER bi, uint usage)
            {
                Bmp src = Get<Bmp>(hbmp);
                // Only 24-bit requests are served; any other depth returns 0.
                if (src == null || bi.biBitCount != 24)
                    return 0;
                // Rows are padded to 4 bytes: a width of 10 gives a stride of 32 bytes, of which
                // 30 hold pixels.
                int w = src.bitmap.Width, h = src.bitmap.Height, stride = ((w * 24 + 31) / 32) * 4;
                bi.biWidth = w;
                bi.biHeight = h;
                bi.biSizeImage = (uint)(stride * h);
                // Without a buffer only the header is filled and the height returned.
                if (bits == null)
                    return h;
                BitmapData bd = src.bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                // Image row y goes to buffer row h − 1 − y, which makes the DIB bottom-up; pad
                // bytes are not written. Format24bppRgb stores blue, green, red, the same byte
                // order a DIB uses.
                for (int y = 0; y < h; y++)
                    Marshal.Copy((IntPtr)((long)bd.Scan0 + (long)y * bd.Stride), bits, (h - 1 - y) * stride, w * 3);
                src.bitmap.UnlockBits(bd);
                return h;
            }

            internal static uint GetPixel(IntPtr hdc, int x, int y)
            {
                Bmp b = Get<Bmp>(DcOf(hdc).s.bitmap);
                // Outside the selected bitmap, or with none selected, the result is 0xFFFFFFFF.
                if (b == null || x < 0 || y < 0 || x >= b.bitmap.Width || y >= b.bitmap.Height)
                    return 0xFFFFFFFF;
                Color c = b.bitmap.GetPixel(x, y);
                // Packs red into the low byte, then green and blue; alpha is dropped.
                return (uint)(c.R | (c.G << 8) | (c.B << 16));
            }

            /// <summary>
            /// Copies from the bitmap of a memory DC to a System.Drawing HDC.
            /// </summary>
            internal static bool BitBlt(IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop)
            {
                Bmp src = Get<Bmp>(DcOf(hdcSrc).s.bitmap);
                if (src == null)
                    return false;
                // hdcDest must be an HDC that Graphics.FromHdc accepts. The same width and height
                // are used on both sides, so nothing is stretched.
                using (Graphics g = Graphics.FromHdc(hdcDest))
                    g.DrawImage(src.bitmap, new Rectangle(x, y, width, height), xSrc, ySrc, width, height, GraphicsUnit.Pixel);
                return true;
            }
            #endregion
        }
    }
}
