/*
 * Lets COM code use a .NET Stream through IStream, passing reads, writes, seeks, resizing and
 * flushes to the wrapped stream and returning counts or positions through optional out-pointers.
 * Disposing the wrapper also disposes the wrapped stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvvaRex.SalesGear.Core.Utils
{
    public class StreamWrapper : IStream, IDisposable
    {
        private readonly Stream _stream;
        private bool _disposed;

        public StreamWrapper(Stream stream)
        {
            _stream = stream;
        }

        ~StreamWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Writes a 32-bit count to the caller's out-pointer only when one was supplied; the long
        /// overload below writes 64 bits for positions and totals.
        /// </summary>
        private static void TrySetIntPtr(IntPtr ptr, int value)
        {
            if (ptr != IntPtr.Zero)
                Marshal.WriteInt32(ptr, value);
        }

        private static void TrySetIntPtr(IntPtr ptr, long value)
        {
            if (ptr != IntPtr.Zero)
                Marshal.WriteInt64(ptr, value);
        }

        void IStream.Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            TrySetIntPtr(pcbRead, _stream.Read(pv, 0, cb));
        }

        void IStream.Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            _stream.Write(pv, 0, cb);
            TrySetIntPtr(pcbWritten, cb);
        }

        /// <summary>
        /// COM seek origins 0, 1 and 2 match SeekOrigin Begin, Current and End, so the cast maps
        /// them directly; the new position goes back through the pointer.
        /// </summary>
        void IStream.Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            TrySetIntPtr(plibNewPosition, _stream.Seek(dlibMove, (SeekOrigin)dwOrigin));
        }

        void IStream.SetSize(long libNewSize)
        {
            _stream.SetLength(libNewSize);
        }

        void IStream.CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            int chunkSize = 1024;
            long totalBytesRead = 0;
            byte[] buffer = new byte[chunkSize];
            int n;
            do
            {
                // Reads at most the smaller of the chunk size and the bytes still wanted; with cb
                // 2500 that is 1024, 1024, then 452, and the loop also stops early once the source
                // returns 0. Each chunk is then written to the target with its count n.
                n = _stream.Read(buffer, 0, (int)Math.Min((ulong)chunkSize, (ulong)(cb - totalBytesRead)));
                pstm.Write(buffer, n, IntPtr.Zero);
                totalBytesRead += n;
            }
            while (n > 0 && (ulong)totalBytesRead < (ulong)cb);
            TrySetIntPtr(pcbRead, totalBytesRead);
            TrySetIntPtr(pcbWritten, totalBytesRead);
        }

        void IStream.Commit(int grfCommitFlags)
        {
            _stream.Flush();
        }

        void IStream.Revert()
        {
        }

        void IStream.LockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        void IStream.UnlockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        void IStream.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
        }

        void IStream.Clone(out IStream ppstm)
        {
            ppstm = new StreamWrapper(_stream);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the wrapped stream only on an explicit Dispose; from the finalizer it just sets
        /// the flag, since the stream may already have been finalized.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    _stream.Dispose();
                _disposed = true;
            }
        }
    }
}
