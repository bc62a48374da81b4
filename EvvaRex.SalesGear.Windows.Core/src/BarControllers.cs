/*
 * Binds DevExpress bar items (buttons, lists and edit items) to named commands and applies a
 * RibbonState to them. Each Enable call recomputes enabled state from AlwaysEnabled, roles or the
 * state, shows or hides the item or its page groups according to a bool kept in Item.Tag, and then
 * the subclasses pull their delegate, checked flag, list items and edit value for their command
 * name out of the state. A click either invokes that delegate or, when not delegated, resolves a
 * named ICommand from the injected container at click time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Unity;
using DevExpress.XtraEditors;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class BarItemController<T, TCommand> : IBarItemController where T : BarItem
    {
        #region Fields

        private readonly T _item;
        private readonly string _command;
        /// <summary>
        /// Fixed roles from AddRoles; they accumulate across calls and duplicates are kept.
        /// </summary>
        private List<string> _roles = new List<string>();

        #endregion

        #region Constructors

        public BarItemController(T item, string command) 
        { 
            _item = item;
            // The item stays disabled until the first Enable call.
            item.Enabled = false;
            _command = command;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Filled by Unity property injection; the non-delegated click handlers depend on it.
        /// </summary>
        [Dependency]
        public IUnityContainer IoCContainer { internal get; set; }

        public bool AlwaysEnabled { get; set; }

        public void AddRoles(string[] roles)
        {
            _roles.AddRange(roles);
        }

        public TCommand Command { protected get; set; }

        public virtual void Enable(RibbonState state)
        {
            Item.Enabled = IsEnabled(state);

            // Tag false toggles the ribbon page groups holding the item's links, Tag true toggles
            // the item's own visibility, and any other Tag leaves visibility alone.
            if (!(Item.Tag is bool)) return;

            if (!(bool)Item.Tag)
            {
                foreach (BarItemLink ibil in Item.Links)
                {
                    RibbonPageGroupItemLinkCollection rpgilc = ibil.LinkedObject as RibbonPageGroupItemLinkCollection;
                    if (rpgilc == null) continue;
                    // Links that are not inside a ribbon page group are skipped.
                    rpgilc.PageGroup.Visible = Item.Enabled;
                }
            }
            else
            {
                Item.Visibility = Item.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public bool IsEnabled(RibbonState state)
        {
            // Either route enables the item: if the state disables the command but the current
            // principal is in one of its roles, the result is true.
            if (AlwaysEnabled)
                return true;
            else
                return HasRole(state) || state.IsEnabled(_command);

        }

        public bool HasRole(RibbonState state)
        {
            // Works on a copy so the state's roles are not added to _roles for later calls.
            List<string> roles = new List<string>(_roles);
            roles.AddRange(state.GetRolesFor(_command));

            return hasRole(roles);
        }

        private static bool hasRole(ICollection<string> roles)
        {
            // An empty role list never enables through roles.
            if (roles.Count == 0) return false;

            // The principal of the thread running Enable is the one checked.
            IPrincipal p = Thread.CurrentPrincipal;

            foreach (string role in roles)
            {
                if (p.IsInRole(role))
                    return true;
            }

            return false;
        }

        public string CommandName
        {
            get { return _command; }
        }

        protected T Item
        {
            get { return _item; }
        }

        #endregion
    }

    public class BarButtonController : BarItemController<BarBaseButtonItem, Action>
    {
        public BarButtonController(BarBaseButtonItem item, string command, bool delegated)
            : base(item, command)
        {
            Command = null;

            if (delegated)
                item.ItemClick += new ItemClickEventHandler(_item_Click_Delegate);
            else
                item.ItemClick += new ItemClickEventHandler(_item_Click);
        }

        private void _item_Click_Delegate(object sender, EventArgs e)
        {
            // Invokes the delegate taken from the state by the last Enable call.
            Command();     // invoke delegate
        }

        private void _item_Click(object sender, EventArgs e)
        {
            // The command is resolved by name on each click, so the registration in effect at that
            // moment is used.
            ICommand command = IoCContainer.Resolve<ICommand>(this.CommandName);
            command.Execute();
        }

        public override void Enable(RibbonState state)
        {
            base.Enable(state);

            Command = state.GetAction(CommandName);
            // Down mirrors the checked flag the state holds for this command.
            Item.Down = state.GetChecked(CommandName);
        }
    }

    public class BarListController : BarItemController<BarListItem, Action<int, object>>
    {
        public BarListController(BarListItem item, string command, bool delegated)
            : base(item, command)
        {
            Command = null;

            if (delegated)
                item.ListItemClick += new ListItemClickEventHandler(_item_Click_Delegate);
            else
                item.ListItemClick += new ListItemClickEventHandler(_item_Click);
        }

        /// <summary>
        /// Tag holds the ArrayList built in Enable, parallel to Strings: items {A, B} become
        /// strings "A" and "B", and clicking the second passes (1, B).
        /// </summary>
        private void _item_Click_Delegate(object sender, ListItemClickEventArgs e)
        {
            // we need to cast it as an array list in order to get the correct elements

            object item = ((ArrayList)e.Item.Tag)[e.Index];
            Command(e.Index, item);
        }

        private void _item_Click(object sender, ListItemClickEventArgs e)
        {
            ICommand command = IoCContainer.Resolve<ICommand>(CommandName);
            command.Execute();
        }

        public override void Enable(RibbonState state)
        {
            base.Enable(state);

            Action<int, object> action = state.GetListAction(CommandName);
            // Unlike the button and edit controllers, a null action keeps the previous Command.
            if (action != null) Command = action;

            IEnumerable items = state.GetListItems(CommandName);
            if (items != null)
            {
                Item.Strings.Clear();
                ArrayList lookupItems = new ArrayList();
                foreach (object lookupItem in items)
                {
                    Item.Strings.Add(lookupItem.ToString());
                    lookupItems.Add(lookupItem);
                }
                // After this, Tag is an ArrayList, so on later Enable calls the base class's bool
                // Tag visibility rule no longer applies to this item.
                Item.Tag = lookupItems;
            }

            object index = state.GetEditValue(CommandName);
            // For a list the edit value is the selected index and must be a boxed int.
            if (index != null) Item.ItemIndex = (int)index;
        }
    }

    public class BarEditItemController : BarItemController<BarEditItem, Action<object>>
    {
        public BarEditItemController(BarEditItem item, string command, bool delegated)
            : base(item, command)
        {
            Command = null;

            if (delegated)
                item.EditValueChanged += new EventHandler(_item_EditValue_Delegate);
            else
                item.EditValueChanged += new EventHandler(_item_EditValue);
        }

        private void _item_EditValue_Delegate(object sender, EventArgs e)
        {
            // Command can be null after Enable, so the delegated path is guarded.
            if (Command != null) Command(Item.EditValue);
        }

        private void _item_EditValue(object sender, EventArgs e)
        {
            ICommand command = IoCContainer.Resolve<ICommand>(CommandName);
            command.Execute();
        }

        public override void Enable(RibbonState state)
        {
            base.Enable(state);

            Action<object> action = state.GetEditValueAction(CommandName);

            // Replaced even with null, which turns the delegated callback off.
            Command = action;

            object editValue = state.GetEditValue(CommandName);
            // A null edit value leaves the current value in place.
            if (editValue != null) Item.EditValue = editValue;
        }
    }
}
