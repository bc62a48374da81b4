/*
 * Main window contract with write-only header texts, lifecycle commands such as bootstrap, login
 * and close, and write-only callback slots for command-line processing, close cancellation, closed
 * notification and post-load work.
 */
using System;

using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface IMainView : IView
    {
        String Header1 { set; }
        String Header2 { set; }

        void Bootstrap();
        void ClearNewMenu();
        void Close();
        void SetCurrentIntermediary(Domain.Intermediary.Intermediary intermediary);
        Action<bool, String[]> ProcessCommandLine { set; }
        Func<bool> CancelClose { set; }
        Action ViewClosed { set; }
        void Login();
        Action PostLoadProcess { set; }
    }
}
