/*
 * Hosts a cross-platform visual plugin inside a WinForms control. HostPlugin stores the plugin,
 * Activate shows it parented to this control's handle and sizes it, resizes keep its size matched,
 * and Deactivate or UnhostPlugin hide it. Tab, arrow and mnemonic keys reach the plugin before
 * normal WinForms handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvvaRex.SalesGear.Presentation.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Main
{
	[ToolboxItem(false)]
	public class PluginView : Control, ISubjectView<IPresenterInterop>
	{
		private IHYCrossPlatformVisualPlugin _plugin;
        /// <summary>
        /// Set while this control re-selects itself after the plugin declines a Tab, so Select does
        /// not pass that Tab back to the plugin.
        /// </summary>
        private bool _locked;

		public PluginView()
		{
			TabStop = false;
		}

		#region Overriden behaviours

		protected override void Dispose(bool disposing)
		{
		    if (disposing)
		        UnhostPlugin();
		    base.Dispose(disposing);
		}

        #endregion

        #region Hosting

        public void UnhostPlugin()
        {
            if (_plugin != null)
            {
                _plugin.Hide();
                TabStop = false;
                _plugin = null;
            }
        }

        public void HostPlugin(IHYCrossPlatformVisualPlugin plugin)
        {
            // A different plugin first hides and drops the current one; hosting the same one again
            // keeps it.
            if (!ReferenceEquals(plugin, _plugin))
                UnhostPlugin();
            _plugin = plugin;
        }

        #endregion

        #region Directional input

        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward);
            // forward is true for Tab and false for Shift+Tab.
            if (_plugin != null && !_locked && _plugin.Visible)
                _plugin.ProcessTabKey(forward);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
			// Keys combined with Ctrl or Alt skip the plugin and go straight to base handling.
			if (_plugin != null && _plugin.Visible && (keyData & (Keys.Control | Keys.Alt)) == 0)
			{
            	var keyCode = keyData & Keys.KeyCode;
            	switch (keyCode)
            	{
            	case Keys.Tab:
					// When the plugin consumes the Tab the key counts as handled; otherwise focus
					// moves on through the base handling below.
					if (!_plugin.ProcessTabKey(( keyData & Keys.Shift ) == 0))
					{
						_locked = true;
						Select();
						_locked = false;
					}
            		else
					return true;
					break;
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
						// Returning false without base handling stops WinForms from using arrows
						// to move focus between controls.
						return false;
				}
			}
			return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Keyboard Accelerators

        protected override bool ProcessMnemonic(char charCode)
        {
            // Base mnemonic handling runs only when the plugin does not take the character.
            if (_plugin != null && _plugin.HandleKeyboardAccelerator(charCode))
                return true;
            return base.ProcessMnemonic(charCode);
        }

        #endregion

        protected override void OnResize(EventArgs e)
        {
            if (_plugin != null)
                _plugin.SetSize(Width, Height);
            base.OnResize(e);
        }

        public object Control
        {
            get { return this; }
        }

        public void Activate()
        {
            if (_plugin != null)
            {
                // TabStop stays true only while a plugin is shown; UnhostPlugin sets it back to
                // false.
                TabStop = true;
                _plugin.ShowParented(Handle);
                _plugin.SetSize(Width, Height);
            }
        }

        public bool NavigationEnabled
        {
            get { return false; }
        }

        public INavigator LayoutNavigator
        {
            get { return null; }
        }

        public void DisableAll(bool disabled)
        {
        }

        public void PostCurrentEditor()
        {
        }

        public void Deactivate()
        {
            if (_plugin != null)
                _plugin.Hide();
        }

        public void AfterInitialise()
        {
        }

        public Action<bool> RefreshState { get; set; }

        public void Activate(IPresenterInterop subject)
        {
        }

        public void AssignSubject(object subject)
        {
        }

        bool IView.IsDisposed
        {
            get { return IsDisposed; }
        }
	}
}
