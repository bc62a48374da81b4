/*
 * Lets a view hold two parameterless callbacks for obtaining codes.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface ICodesView
    {
        Action DownloadCodesFromInternet { get; set; }
        Action ImportCodesFromFile { get; set; }
    }
}
