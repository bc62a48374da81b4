/*
 * A presenter is a disposable unit with text, an image index and a view, moved through activation
 * and deactivation. CanDeactivate and CanDispose are queries a controller can make before acting,
 * and PreferHideOverClose offers hiding as an alternative.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IPresenter:IDisposable
    {
        void ConfigureRibbon(RibbonState state);
        void Activate();
        void Deactivate();
        bool CanDispose();
        bool CanDeactivate();
        int ImageIndex { get; }
        bool PreferHideOverClose();
        string Text { get; set; }
        IView View { get; }
        event EventHandler Activated;
        event EventHandler Disposed;
        bool IsDisposed { get; }
        bool IsActive { get; }
        void DisableAll(bool disabled);
        /// <summary>
        /// Write-only slot for a callback, typed on the presenter, used for ribbon configuration.
        /// </summary>
        Action<IPresenter> OnConfigureRibbon { set; }
    }
}
