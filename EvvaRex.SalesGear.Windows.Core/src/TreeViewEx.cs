/*
 * Tree view that, on Windows Vista or later (major OS version 6 and up), turns on hot tracking,
 * hides the lines and applies the Explorer visual theme when its native handle is created.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace EvvaRex.SalesGear.Windows.Core
{
    [System.Drawing.ToolboxBitmap(typeof(TreeView))]
    public class TreeViewEx : TreeView 
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int SetWindowTheme(IntPtr hWnd, string appName, string partList);

        public static bool IsVista
        {
            get{
                return Environment.OSVersion.Version.Major >= 6;
            }
        }

        /// <summary>
        /// The styling runs after base.CreateHandle because SetWindowTheme needs a live handle, and
        /// it runs again whenever the handle is recreated.
        /// </summary>
        protected override void CreateHandle()
        {
            base.CreateHandle();
            if (IsVista)
            {
                HotTracking = true;
                ShowLines = false;

                SetWindowTheme(
                    this.Handle,
                    "explorer",      // Use vista style 
                    null);           // Use defaults
            }
        }
    }
}
