/*
 * A WinForms control that shows one plugin's user interface, or a placeholder when no plugin is
 * hosted. HostPlugin picks one of two modes from the plugin's interface. A WinForms visual plugin
 * is parented as a child, and normal WinForms focus and key handling apply. A cross-platform
 * visual plugin receives the window handle, and resizes, focus entry, Tab keys and mnemonics are
 * forwarded to it by hand. Dispose calls UnhostPlugin, so the hosted plugin is hidden when the
 * panel goes away.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  using BranoMex.Hydra.CrossPlatform;

  [ToolboxBitmap(typeof(ModuleManager), @"Glyphs.HostPanel.bmp")]
  public class HostPanel : System.Windows.Forms.Control
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// The hosted plugin, or null when none is hosted; its runtime interface decides which branch
    /// each override below takes.
    /// </summary>
    private IBasePlugin fPlugin;

    public HostPanel()
    {
      InitializeComponent();

      // All drawing happens in OnPaint, without a separate background erase, into an off-screen
      // buffer, which keeps the placeholder from flickering while it is redrawn on every resize.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      // The panel starts outside the tab order; HostPlugin turns TabStop on only for
      // cross-platform visual plugins.
      TabStop = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        if (components != null)
          components.Dispose();

        // The hosted plugin is hidden only on an explicit Dispose (aDisposing true), not on
        // finalization.
        UnhostPlugin();
      }
      base.Dispose(aDisposing);
    }

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.Name = "HostPanel";
    }
    #endregion

    // Painting

    protected override void OnPaint(PaintEventArgs pe)
    {
      // The placeholder is drawn only when no plugin is hosted. Using Width - 1 and Height - 1
      // keeps the border inside the client area: a 100 x 50 panel gets a border from (0,0) to
      // (99,49).
      if (fPlugin == null)
      {
        pe.Graphics.FillRectangle(new SolidBrush(this.BackColor), 0, 0, this.Width - 1, this.Height - 1);
        pe.Graphics.DrawRectangle(new Pen(SystemColors.ControlDark), 0, 0, this.Width - 1, this.Height - 1);
        pe.Graphics.DrawString("BranoMex Hydra Plugin Host Panel", new Font(this.Font, FontStyle.Bold), new SolidBrush(SystemColors.ControlDark), 2, 2);
      }
    }

    // Resizing

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // With no plugin, invalidating redraws the placeholder border at the new size. A
      // cross-platform plugin is told its new size. A WinForms plugin gets nothing here.
      if (fPlugin == null)
        Invalidate();
      else if (fPlugin is IHYCrossPlatformVisualPlugin)
        ((IHYCrossPlatformVisualPlugin)fPlugin).SetSize(this.Width, this.Height);
    }

    // Tab / Accellerator Handling

    protected override void OnEnter(EventArgs e)
    {
      // For a cross-platform plugin, entering the panel moves focus into the plugin: forward
      // normally, backward when Shift is held, as with Shift+Tab. The Enter event is raised only
      // for WinForms plugins.
      if (fPlugin is IWinFormsVisualPlugin)
        base.OnEnter(e);
      else if (fPlugin is IHYCrossPlatformVisualPlugin)
        ((IHYCrossPlatformVisualPlugin)fPlugin).ProcessTabKey((ModifierKeys & Keys.Shift) != Keys.Shift);
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
      bool result;

      if (fPlugin is IWinFormsVisualPlugin)
        result = base.ProcessDialogKey(keyData);
      else if (fPlugin is IHYCrossPlatformVisualPlugin)
        if ((keyData == Keys.Tab) || (keyData == (Keys.Tab | Keys.Shift)))
        {
          // Only plain Tab goes forward; Shift+Tab goes backward.
          bool forward = keyData == Keys.Tab;

          result = ((IHYCrossPlatformVisualPlugin)fPlugin).ProcessTabKey(forward);
          // When the plugin reports it did not take the key, focus moves to the next or previous
          // tab-stop sibling in the parent, searching nested controls and wrapping at the ends.
          // Other keys return false for cross-platform plugins.
          if (!result)
            result = this.Parent.SelectNextControl(this, forward, true, true, true);
        }
        else
          result = false;
      else
        result = base.ProcessDialogKey(keyData);

      return result;
    }

    protected override bool ProcessMnemonic(char charCode)
    {
      bool result;

      // A cross-platform plugin receives the character as a 16-bit code. With no plugin, false is
      // returned, so no accelerator is consumed.
      if (fPlugin is IWinFormsVisualPlugin)
        result = base.ProcessMnemonic(charCode);
      else if (fPlugin is IHYCrossPlatformVisualPlugin)
        result = ((IHYCrossPlatformVisualPlugin)fPlugin).HandleKeyboardAccelerator((UInt16)charCode);
      else
        result = false;

      return result;
    }

    protected override bool IsInputKey(Keys keyData)
    {
      bool result;

      // Tab and Shift+Tab are never treated as input keys, so they reach ProcessDialogKey above
      // and can be forwarded to the plugin.
      if ((keyData == Keys.Tab) || (keyData == (Keys.Tab | Keys.Shift)))
        result = false;
      else
        result = base.IsInputKey(keyData);

      return result;
    }

    // Plugin hosting

    public void HostPlugin(IBasePlugin aPlugin)
    {
      // Hosting the same plugin again skips UnhostPlugin and only shows it again. A different
      // plugin hides the previous one first. Passing null hides the current plugin and leaves the
      // placeholder.
      if (aPlugin != fPlugin)
        UnhostPlugin();

      fPlugin = aPlugin;
      if (fPlugin != null)
        if (fPlugin is IWinFormsVisualPlugin)
        {
          ((IWinFormsVisualPlugin)fPlugin).ShowParented(this);
          // The panel stays out of the tab order, and focus is left to the base WinForms handling,
          // as OnEnter and ProcessDialogKey do for this kind of plugin.
          this.TabStop = false;
        }
        else if (fPlugin is IHYCrossPlatformVisualPlugin)
        {
          ((IHYCrossPlatformVisualPlugin)fPlugin).ShowParented(this.Handle);
          ((IHYCrossPlatformVisualPlugin)fPlugin).SetSize(this.Width, this.Height);
          // The panel must be a tab stop so that OnEnter and ProcessDialogKey run and can pass
          // focus into the plugin. The initial size is set above, and later sizes come from
          // OnResize.
          this.TabStop = true;
        }
    }

    public void UnhostPlugin()
    {
      // IVisualPlugin is tested first, so a plugin implementing both interfaces is hidden through
      // IVisualPlugin.
      if (fPlugin != null)
        if (fPlugin is IVisualPlugin)
          ((IVisualPlugin)fPlugin).Hide();
        else if (fPlugin is IHYCrossPlatformVisualPlugin)
          ((IHYCrossPlatformVisualPlugin)fPlugin).Hide();
    }

    /// <summary>
    /// Hidden from the designer and not serialized at its false default, because HostPlugin sets
    /// the value.
    /// </summary>
    [DefaultValue(false)]
    [Browsable(false)]
    public new bool TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }
  }
}
