using System;
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public enum ExecutableType
    {
        /// <summary>
        /// Error is value zero, so an unassigned ExecutableType reads as Error.
        /// </summary>
        Error,
        DBFile,
        Win32,
        Win64,
        Clr32,
        Clr64
    }
    public interface IAboutView
    {
        Func<ExecutableType, string> CategoriseExecutableType { get; set; }
        Func<IBusyWaiting, List<ComponentInformation>> GetFrontOfficeFileDetails { get; set; }
    }
}
