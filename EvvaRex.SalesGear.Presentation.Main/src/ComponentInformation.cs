/*
 * Describes one installed component for the About listing. The options presenter fills one record
 * per scanned file, plus one for the database, and groups the records by their ExecutableType.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public enum ExecutableType
    {
        Error = 0,
        Win32 = 2,		// Native 32 Bits Library
        Win64 = 3,		// Native 64 Bits Library
        /// <summary>
        /// These members take values after Win64, so Clr32 is 4, Clr64 is 5 and DBFile is 6.
        /// </summary>
        Clr32,		// Managed .NET 32 Bits Assembly
        Clr64,		// Managed .NET 64 Bits Assembly

        DBFile,             // SalesGear DB Version File
    }

    public class ComponentInformation
    {
        public string FileName { get; set; }
        public string Version { get; set; }
        public string Description { get; set; }
        public DateTime LastModified { get; set; }

        public ExecutableType Type { get; set; }
    }
}
