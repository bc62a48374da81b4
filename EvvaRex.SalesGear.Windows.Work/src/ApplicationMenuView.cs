/*
 * Shows a New drop-down built from the presenter's menu tree and a panel of recent work items
 * managed by MruList. Clicking a leaf of the menu calls the action given to BuildNewMenu with that
 * menu item. Clicking a recent entry calls LoadMRUItem with the entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
  /// <summary>
  /// The application menu: a "New" menu of the kinds of work the intermediary may create, and the
  /// recently opened work items (kept between sessions by MruList).
  /// </summary>
  public class ApplicationMenuView : ViewCore, IApplicationMenuView
  {
    private ToolStrip tsNew;
    private ToolStripDropDownButton ddbNew;
    private Label lblRecent;
    private Panel pnlRecent;
    private MruList<MruWorkItem> _mruList;

    public ApplicationMenuView()
    {
      InitializeComponent();
      // Created after InitializeComponent, because it is handed pnlRecent, which must already
      // exist.
      _mruList = new MruList<MruWorkItem>(pnlRecent, null, null);
      _mruList.LabelClicked += new EventHandler(MruList_LabelClicked);
    }

    #region IApplicationMenuView Members

    public Action<IMruItem> LoadMRUItem { get; set; }

    public void RemoveMruItem(Guid id)
    {
      // An id that is not in the list finds nothing and is ignored.
      var item = _mruList.Find(i => i.Id == id);
      if (item != null)
        _mruList.Remove(item);
    }

    public void RemoveMruItem(IMruItem item)
    {
      // The item must be a MruWorkItem, as AddMRUItem creates, or the cast throws.
      _mruList.Remove((MruWorkItem)item);
    }

    public void BuildNewMenu(IEnumerable<WorkMenuItem> menu, Action<WorkMenuItem> onClick)
    {
      // Clearing first makes each call replace the menu rather than extend it.
      ddbNew.DropDownItems.Clear();
      AddMenuItems(ddbNew.DropDownItems, menu, onClick);
    }

    public void AddMRUItem(Guid id, string description)
    {
      _mruList.Add(new MruWorkItem(id, description));
    }

    #endregion

    /// <summary>
    /// An item with children opens a submenu; only the leaves create work.
    /// </summary>
    private static void AddMenuItems(ToolStripItemCollection items, IEnumerable<WorkMenuItem> menu, Action<WorkMenuItem> onClick)
    {
      foreach (var menuItem in menu)
      {
        var item = new ToolStripMenuItem(menuItem.Name) { Tag = menuItem };
        if (menuItem.Children != null && menuItem.Children.Count > 0)
          AddMenuItems(item.DropDownItems, menuItem.Children, onClick);
        else
          item.Click += (sender, e) => onClick((WorkMenuItem)((ToolStripItem)sender).Tag);
        items.Add(item);
      }
    }

    private void MruList_LabelClicked(object sender, EventArgs e)
    {
      if (LoadMRUItem != null)
        LoadMRUItem((IMruItem)sender);
    }

    protected override void Dispose(bool disposing)
    {
      // Disposing the list writes the recent items to the user settings.
      if (disposing && _mruList != null)
      {
        _mruList.Dispose();
        // Cleared so that a second Dispose call skips the list.
        _mruList = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Windows Forms docks the control added last first, so the tool strip takes the top, the label
    /// sits below it, and the panel fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
      this.tsNew = new ToolStrip();
      this.ddbNew = new ToolStripDropDownButton();
      this.lblRecent = new Label();
      this.pnlRecent = new Panel();
      ((ISupportInitialize)(this.obsView)).BeginInit();
      ((ISupportInitialize)(this.eepView)).BeginInit();
      this.SuspendLayout();
      // 
      // ddbNew
      // 
      this.ddbNew.Name = "ddbNew";
      this.ddbNew.Text = "&New";
      // 
      // tsNew
      // 
      this.tsNew.Items.Add(this.ddbNew);
      this.tsNew.Name = "tsNew";
      // 
      // lblRecent
      // 
      this.lblRecent.Dock = DockStyle.Top;
      this.lblRecent.Name = "lblRecent";
      this.lblRecent.Text = "Recent Work";
      // 
      // pnlRecent
      // 
      this.pnlRecent.AutoScroll = true;
      this.pnlRecent.Dock = DockStyle.Fill;
      this.pnlRecent.Name = "pnlRecent";
      // 
      // ApplicationMenuView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.pnlRecent);
      this.Controls.Add(this.lblRecent);
      this.Controls.Add(this.tsNew);
      this.Name = "ApplicationMenuView";
      this.Size = new Size(300, 320);
      ((ISupportInitialize)(this.obsView)).EndInit();
      ((ISupportInitialize)(this.eepView)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
