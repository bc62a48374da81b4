/*
 * A message view is fed its logged messages, the current view and a group-title flag, and reports
 * activation back through a callback taking a message and a bool.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IMessageView : IView, IDisposable
    {
        IList<IMessage> LoggedMessages { set; }
        bool Visible { get; set; }
        IView CurrentView { set; }
        Action<IMessage,bool> ActivateMessage { set; }
        bool ShowGroupTitle { set; }
    }
}
