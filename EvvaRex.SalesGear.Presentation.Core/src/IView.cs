/*
 * A view's contract covers text, activation, disposal state and navigation, a switch that disables
 * all input, and AfterInitialise and PostCurrentEditor hooks.
 */
using System;
using System.ComponentModel;

namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// ToolboxItem(false) keeps the type out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public interface IView : IDisposable
    {
        string Text { get; set; }
        void Deactivate();
        void AfterInitialise();
        bool IsDisposed { get; }
        void Activate();
        bool NavigationEnabled { get; }
        INavigator LayoutNavigator { get; }
        void DisableAll(bool disabled);
        void PostCurrentEditor();
    }
}
