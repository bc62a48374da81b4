/*
 * Lists the presenter's logged messages in a details list view and keeps it in step with them.
 * Assigning LoggedMessages, a ListChanged of that list when it is an IBindingList, or toggling
 * ShowGroupTitle each rebuild every row through FillList. Each row keeps its message in its Tag,
 * so a double click can recover it, search the view set through CurrentView for the control bound
 * to the message's origin property, focus that control, and pass the message to ActivateMessage.
 * The view places itself in the docking panel injected as MessagesPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars.Docking;
using Unity;

namespace EvvaRex.SalesGear.Windows.Shared
{
    /// <summary>
    /// The warnings and errors logged for the current screen. Double-clicking one focuses the
    /// editor bound to the property it is about and hands the message back to the presenter.
    /// </summary>
    public class MessageView : ViewCore, IMessageView
    {
        private System.Windows.Forms.ListView lvMessages;
        private ColumnHeader colTitle;
        private ColumnHeader colDescription;
        /// <summary>
        /// The list being shown; this view is subscribed to ListChanged on this one list only, and
        /// only when it is an IBindingList.
        /// </summary>
        private IList<IMessage> _loggedMessages;
        private Control _currentView;

        public MessageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Messages panel of the window the view is made for (the main window's, or a dialog's registered just
        /// before its message presenter runs), which shows the view; a closed dialog's panel holds no container.
        /// </summary>
        [Dependency("Sites.Messages")]
        public DockPanel MessagesPanel
        {
            set
            {
                Dock = DockStyle.Fill;
                if (value.ControlContainer != null)
                    value.ControlContainer.Controls.Add(this);
            }
        }

        #region IMessageView Members

        public IList<IMessage> LoggedMessages
        {
            set
            {
                // The handler comes off the old list first, so a replaced list can no longer
                // rebuild this view; a plain IList is shown once and not followed afterwards.
                var bindingList = _loggedMessages as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged -= LoggedMessages_ListChanged;
                _loggedMessages = value;
                bindingList = value as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged += LoggedMessages_ListChanged;
                FillList();
            }
        }

        public IView CurrentView
        {
            set { _currentView = value as Control; }
        }

        public Action<IMessage, bool> ActivateMessage { get; set; }

        public bool ShowGroupTitle
        {
            set
            {
                lvMessages.ShowGroups = value;
                // Groups are assigned only inside FillList, so the rows are rebuilt to take up or
                // drop their groups.
                FillList();
            }
        }

        #endregion

        private void LoggedMessages_ListChanged(object sender, ListChangedEventArgs e)
        {
            FillList();
        }

        private void FillList()
        {
            // EndUpdate sits in finally, so painting resumes even after the early return on a null
            // list or a message that throws.
            lvMessages.BeginUpdate();
            try
            {
                lvMessages.Items.Clear();
                lvMessages.Groups.Clear();
                if (_loggedMessages == null)
                    return;
                foreach (var message in _loggedMessages)
                {
                    var item = new ListViewItem(new[] { message.Title, message.Description });
                    item.Tag = message;
                    item.ToolTipText = message.LongDescription;
                    item.ForeColor = message.MessageType == MessageType.Error ? Color.Red : SystemColors.WindowText;
                    // The first message with a title creates a group keyed and captioned by that
                    // title, and later messages join it: titles A, B, A give two groups, with the
                    // first and third rows in A. A null title leaves the row ungrouped.
                    if (lvMessages.ShowGroups && message.GroupTitle != null)
                        item.Group = lvMessages.Groups[message.GroupTitle] ?? lvMessages.Groups.Add(message.GroupTitle, message.GroupTitle);
                    lvMessages.Items.Add(item);
                }
            }
            finally
            {
                lvMessages.EndUpdate();
            }
        }

        /// <summary>
        /// Depth-first search of the current screen for a control bound to the property.
        /// </summary>
        private static Control FindBoundControl(Control parent, string propertyName)
        {
            // Each child's own bindings are tried before its descendants, and children in order,
            // so the first match in that order wins.
            foreach (Control child in parent.Controls)
            {
                foreach (Binding binding in child.DataBindings)
                {
                    if (binding.BindingMemberInfo.BindingField == propertyName)
                        return child;
                }
                var found = FindBoundControl(child, propertyName);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void lvMessages_DoubleClick(object sender, EventArgs e)
        {
            if (lvMessages.SelectedItems.Count == 0)
                return;
            var message = (IMessage)lvMessages.SelectedItems[0].Tag;
            // Without a current view or an origin property no search runs and nothing is focused.
            var control = _currentView == null || string.IsNullOrEmpty(message.OriginPropertyName) ? null : FindBoundControl(_currentView, message.OriginPropertyName);
            if (control != null)
                control.Focus();
            if (ActivateMessage != null)
                ActivateMessage(message, control != null);
        }

        /// <summary>
        /// The description takes the width the title leaves, so that a long message shows whole.
        /// </summary>
        private void lvMessages_Resize(object sender, EventArgs e)
        {
            // With the title at 200, a client width of 700 gives a 500 description. A width of 500
            // would give 300, which is raised to 400, so the columns then run past the view.
            colDescription.Width = Math.Max(400, lvMessages.ClientSize.Width - colTitle.Width);
        }

        private void InitializeComponent()
        {
            this.lvMessages = new System.Windows.Forms.ListView();
            this.colTitle = new ColumnHeader();
            this.colDescription = new ColumnHeader();
            ((ISupportInitialize)(this.obsView)).BeginInit();
            ((ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            // 
            // lvMessages
            // 
            this.colTitle.Text = "Message";
            this.colTitle.Width = 200;
            this.colDescription.Text = "Description";
            this.colDescription.Width = 400;
            this.lvMessages.Columns.AddRange(new[] { this.colTitle, this.colDescription });
            this.lvMessages.Dock = DockStyle.Fill;
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.ShowGroups = false;
            this.lvMessages.ShowItemToolTips = true;
            this.lvMessages.View = View.Details;
            this.lvMessages.DoubleClick += new EventHandler(this.lvMessages_DoubleClick);
            this.lvMessages.Resize += new EventHandler(this.lvMessages_Resize);
            // 
            // MessageView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lvMessages);
            this.Name = "MessageView";
            this.Size = new Size(600, 150);
            ((ISupportInitialize)(this.obsView)).EndInit();
            ((ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
