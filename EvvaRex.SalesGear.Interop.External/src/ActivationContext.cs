/*
 * Wraps the Windows activation-context API so that code can run under a side-by-side manifest
 * found in the application's base directory. The constructor creates and activates the context,
 * and Dispose deactivates and releases it. Create<T> builds an instance of T while the context is
 * active.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.External
{
    public class ActivationContext : IDisposable
    {
        private readonly IntPtr _handle = IntPtr.Zero;

        private readonly IntPtr _cookie = IntPtr.Zero;

        /// <summary>
        /// On Windows versions before 5.1, the constructor returns early and leaves both fields
        /// zero, so Dispose does nothing.
        /// </summary>
        public ActivationContext(string manifest)
        {
            //This only works on XP and above
            if (Environment.OSVersion.Version.Major < 5 ||
                (Environment.OSVersion.Version.Major == 5 &&
                Environment.OSVersion.Version.Minor <= 0))
            {
                return;
            }

            var actCtx = new ACTCTX
            {
                cbSize = Marshal.SizeOf(typeof(ACTCTX)),
                lpSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, manifest)
            };

            _handle = CreateActCtx(ref actCtx);

            ActivateActCtx(_handle, out _cookie);
        }

        [DllImport("Kernel32.dll")]
        private static extern IntPtr CreateActCtx(ref ACTCTX actctx);

        [DllImport("Kernel32.dll")]
        private static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

        [DllImport("Kernel32.dll")]
        private static extern bool DeactivateActCtx(uint dwFlags, IntPtr lpCookie);

        [DllImport("Kernel32.dll")]
        private static extern void ReleaseActCtx(IntPtr hActCtx);

        private const int ACTCTX_FLAG_ASSEMBLY_DIRECTORY_VALID = 0x004;

        /// <summary>
        /// The fields follow the layout of the native ACTCTX structure, which is passed by
        /// reference to CreateActCtx; cbSize gives the API the structure's size.
        /// </summary>
        private struct ACTCTX

        {
            public int cbSize;

            public uint dwFlags;

            public string lpSource;

            public UInt16 wProcessorArchitecture;

            public UInt16 wLangId;

            public string lpAssemblyDirectory;

            public string lpResourceName;

            public string lpApplicationName;
        }

        public static T Create<T>(string manifest) where T : new()
        {
            using (new ActivationContext(manifest))
            {
                // For reference types default(T) is null, so a new T is constructed inside the
                // active context; for value types default(T) is returned.
                return default(T) == null ? new T() : default(T);
            }
        }

        public void Dispose()
        {
            // A zero cookie means activation never happened.
            if (_cookie == IntPtr.Zero)
            {
                return;
            }

            DeactivateActCtx(0, _cookie);

            ReleaseActCtx(_handle);
        }
    }
}
