namespace BranoMex.Hydra.Unmanaged
{
  using System;
  using System.IO;

  /// <summary>
  /// Reads the PE header directly to tell native from .NET modules and 32 from 64 bit without
  /// loading the file.
  /// </summary>
  internal static class UnmanagedUtilities
  {
    internal static ExecutableType GetExecutableType(Stream Input)
    {
      int FileHeaderOffset;
      UInt16 PEMagic;

      byte[] Buffer = new byte[4];

      bool Is64Bit;

      ExecutableType vResult = ExecutableType.Error;

      Input.Position = 0;

      if (Input.ReadByte() != 'M' || Input.ReadByte() != 'Z')
        return vResult;

      // Offset 60 of the DOS header holds the file offset of the PE signature.
      if (Input.Seek(60, SeekOrigin.Begin) != 60)
        return vResult;

      if (Input.Read(Buffer, 0, 4) != 4)
        return vResult;

      FileHeaderOffset = BitConverter.ToInt32(Buffer, 0);

      if (Input.Seek(FileHeaderOffset, SeekOrigin.Begin) != FileHeaderOffset)
        return vResult;

      // read 0x4550 (PE)
      if (Input.ReadByte() != 'P' || Input.ReadByte() != 'E')
        return vResult;

      // Skip 22 bytes (from 0x4550 to start of winheader)
      Input.Seek(22, SeekOrigin.Current);

      // read the magic 0x010B
      Input.Read(Buffer, 0, 2);
      // 0x010B marks a PE32 optional header, 0x020B PE32+; anything else is rejected.
      PEMagic = (UInt16)BitConverter.ToInt16(Buffer, 0);
      if (PEMagic == 0x010B)
        Is64Bit = false;
      else if (PEMagic == 0x020B)
        Is64Bit = true;
      else
        return vResult;

      // skip to Data Directory Entry 14
      // Mono also uses Data Directory Entry 14 for both 32 and 64bit

      if (Is64Bit)
        Input.Seek(106, SeekOrigin.Current);
      else
        Input.Seek(90, SeekOrigin.Current);

      if (Input.Read(Buffer, 0, 4) != 4)
        return vResult;
      // This value is the count of data directories; 0x10 means all 16 are present, including the
      // CLR entry.
      FileHeaderOffset = BitConverter.ToInt32(Buffer, 0);

      // MONO also uses this directory entry for CLR assemblies
      if (Is64Bit)
        vResult = ExecutableType.Win64;
      else
        vResult = ExecutableType.Win32;

      //if not CLR assembly, returns native 32/64
      if (FileHeaderOffset != 0x10)
        return vResult;

      // skip already read field
      Input.Seek(0x70, SeekOrigin.Current);

      // read Data Directory Value should be cli header or 0
      if (Input.Read(Buffer, 0, 4) != 4)
        return vResult;
      // A CLR header address of zero means a native image, so the native type found above stays.
      FileHeaderOffset = BitConverter.ToInt32(Buffer, 0);

      // if cli header not filled out, back to native version
      if (FileHeaderOffset == 0)
        return vResult;
      if (Is64Bit)
        vResult = ExecutableType.Clr64;
      else
        vResult = ExecutableType.Clr32;

      return vResult;
    }

    /// <summary>
    /// The file is opened read-only and closed after the header is read.
    /// </summary>
    internal static ExecutableType GetExecutableType(string fn)
    {
      using (var s = new FileStream(fn, FileMode.Open, FileAccess.Read))
        return GetExecutableType(s);
    }
  }
}
