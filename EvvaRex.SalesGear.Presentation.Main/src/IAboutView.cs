/*
 * Declares a view contract with two settable delegates: one turns an executable type into text,
 * the other lists component details.
 */
using System;
using System.Collections.Generic;

using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface IAboutView
    {
        Func<ExecutableType, string> CategoriseExecutableType { get; set; }
        Func<IBusyWaiting, List<ComponentInformation>> GetFrontOfficeFileDetails { get; set; }
    }
}
