/*
 * Gives the migration code a read-only repository configured from this assembly's own config file.
 * It also wraps a native library that decompresses legacy blobs and runs legacy routines.
 * BufferToString passes a byte array through a COM stream wrapper into the native decompressor and
 * returns the text. The Migrate* entity setters call it for their compressed columns.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Work;
using System.Text;
using System;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigrateRepository<T> : ReadOnlyRepository<T> where T : class
    {
        /// <summary>
        /// Builds &lt;assembly directory&gt;/&lt;assembly name&gt;.dll.config from the assembly
        /// that holds MigrateSubmission, which is this assembly.
        /// </summary>
        private static string GetConfigFileName()
        {
            string assemblyName = typeof(MigrateSubmission).Assembly.GetName().Name;
            return Path.Combine(Path.GetDirectoryName(typeof(MigrateSubmission).Assembly.Location), assemblyName + ".dll.config");
        }
        public MigrateRepository(IUnityContainer iocContainer) : base(iocContainer, GetConfigFileName(), null, typeof(MigrateSubmission).Assembly) { }
    }
    public static class MigrateUtils
    {
        [DllImport("FrontOfficeLibrary.dll")]
        public static extern void Decompress(System.Runtime.InteropServices.ComTypes.IStream data, StringBuilder buffer);

        [DllImport("FrontOfficeLibrary.dll")]
        public static extern void UpgradeHistory();

        [DllImport("FrontOfficeLibrary.dll")]
        public static extern void OpenFinalisor(ISubmissionInterop submissionInterop, IIntermediaryInterop intermediaryInterop, short userMode);

        /// <summary>
        /// One builder with a capacity of 8M characters is shared by every call, so each
        /// decompression result passes through the same builder.
        /// </summary>
        static readonly StringBuilder _buffer = new StringBuilder(1024 * 1024 * 8);

        public static string BufferToString(byte[] buffer)
        {
            try
            {
                if (buffer == null)
                {
                    return string.Empty;
                }

                // The byte array is wrapped in a MemoryStream and then in a StreamWrapper, which
                // the native call accepts as a COM IStream.
                using (var stream = new MemoryStream(buffer))
                using (var dataWrap = new StreamWrapper(stream))
                {
                    Decompress(dataWrap, _buffer);
                    return _buffer.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
