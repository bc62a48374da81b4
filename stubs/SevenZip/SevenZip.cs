// Stand-in for SevenZipSharp (namespace SevenZip), which wraps the native 7z.dll. Only the members
// this program calls: reading goes to the SharpCompress package, writing zip to System.IO.Compression.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using SharpCompress.Archives;

namespace SevenZip
{
    /// <summary>
    /// Archive formats the compressor can write; this stand-in writes zip only.
    /// </summary>
    public enum OutArchiveFormat
    {
        Zip
    }

    public abstract class SevenZipBase
    {
        private static string _libraryPath;

        /// <summary>
        /// Records where the native 7z library would be; nothing native is loaded here.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
            _libraryPath = libraryPath;
        }
    }

    public class SevenZipCompressor : SevenZipBase
    {
        public SevenZipCompressor()
        {
            ArchiveFormat = OutArchiveFormat.Zip;
            DirectoryStructure = true;
        }

        public OutArchiveFormat ArchiveFormat { get; set; }

        public bool PreserveDirectoryRoot { get; set; }

        /// <summary>
        /// False stores each file under its bare name; true keeps its path below the root.
        /// </summary>
        public bool DirectoryStructure { get; set; }

        /// <summary>
        /// Writes a new archive (replacing any file of that name) holding the given files.
        /// </summary>
        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            using (var stream = new FileStream(archiveName, FileMode.Create))
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string file in fileFullNames)
                {
                    string entryName = DirectoryStructure
                        ? Path.GetFullPath(file).Substring(Path.GetPathRoot(Path.GetFullPath(file)).Length)
                        : Path.GetFileName(file);
                    archive.CreateEntryFromFile(file, entryName.Replace('\\', '/'));
                }
            }
        }
    }

    public class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private readonly IArchive _archive;

        /// <summary>
        /// Opens the archive (7z, zip and the other formats SharpCompress reads).
        /// </summary>
        public SevenZipExtractor(string archiveFullName)
        {
            _archive = ArchiveFactory.Open(archiveFullName);
        }

        /// <summary>
        /// The names of the files in the archive, in archive order; folders are left out.
        /// </summary>
        public ReadOnlyCollection<string> ArchiveFileNames
        {
            get { return _archive.Entries.Where(e => !e.IsDirectory).Select(e => e.Key).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Writes the unpacked content of the named file to the stream.
        /// </summary>
        public void ExtractFile(string fileName, Stream stream)
        {
            IArchiveEntry entry = _archive.Entries.FirstOrDefault(e => !e.IsDirectory && e.Key == fileName);
            if (entry == null)
            {
                throw new ArgumentOutOfRangeException("fileName", fileName, "The archive holds no such file.");
            }
            entry.WriteTo(stream);
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
