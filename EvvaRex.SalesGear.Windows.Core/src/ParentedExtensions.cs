/*
 * Runs a delegate on a form's UI thread by using Invoke when the caller is on another thread; for
 * a null form or when already on that thread, it runs directly.
 */
using System;
using EvvaRex.SalesGear.Presentation.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    public static class ParentedExtensions
    {
        public static void RequiresInvoke(this Form control, Action method)
        {
            if (control != null && control.InvokeRequired)
                control.Invoke(method);
            else
                method();
        }
        public static T RequiresInvoke<T>(this Form control, Func<T> method)
        {
            // The result of Invoke comes back as an object and is cast back to T.
            if (control != null && control.InvokeRequired)
                return (T)control.Invoke(method);
            else
                return method();
        }
    }
}
