/*
 * A Windows form that holds two static, settable callbacks, Message taking a string and Busy
 * taking a bool; the class itself never sets or calls them.
 */
using System;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class CoreSplashView : Form
    {
        public CoreSplashView()
        {
        }

        public static Action<string> Message
        {
            get;
            set;
        }

        public static Action<bool> Busy
        {
            get;
            set;
        }
    }
}
