/*
 * Report preview presenter that can print, save to a path given by ref, and be disposed.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IPreviewPresenter : IPresenter, IDisposable
    {
        void Print(bool quick);
        void SaveToFile(ref string path);
    }
}
