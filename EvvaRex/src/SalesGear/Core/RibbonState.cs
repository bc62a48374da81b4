using System;
using System.Collections;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// A class to hold the state of <see cref="RibbonCommandItem"/> objects.
    /// </summary>
    public class RibbonState
    {
        /// <summary>
        /// One entry per state name. Every setter creates the entry on demand, so writes never fail
        /// for unknown names, while getters never create entries.
        /// </summary>
        private readonly Dictionary<string, RibbonStateData> _stateData = new Dictionary<string, RibbonStateData>();

        private string _activePage;
        private string _activeCategory;

        /// <summary>
        /// Event for telling the Ribbon to re-parse its state.
        /// </summary>
        public Action<bool> Refreshed { get; set; }

        /// <summary>
        /// Event fired when the active (selected) <see cref="RibbonPage"/>-object has changed.
        /// </summary>
        public Action ActivePageChanged { get; set; }

        /// <summary>
        /// Cleares the internal state of the object so that it can be re-populated; used when updating a ribbon after
        /// changes have been made to navigation pages such as showing a login form.
        /// </summary>
        public void Clear()
        {
            // Only state entries are cleared; the active page and category survive, and no refresh
            // is raised.
            _stateData.Clear();
        }

        /// <summary>
        /// Names of all the currently active states.
        /// </summary>
        public IEnumerable<string> States
        {
            get
            {
                // This is the live key view of the dictionary: adding or removing a state while
                // enumerating it throws InvalidOperationException.
                return _stateData.Keys;
            }
        }

        private RibbonStateData GetData(string name)
        {
            RibbonStateData state;
            if (!_stateData.TryGetValue(name, out state))
            {
                // New entries start enabled with no roles, so Check, EnableRoles and the
                // edit-value Enable overload leave a previously unknown state enabled.
                state = new RibbonStateData { Enabled = true, Roles = new string[0] };
                _stateData.Add(name, state);
            }
            return state;
        }

        /// <summary>
        /// Tells any listening ribbon to re-parse its state.
        /// </summary>
        public void RefreshRibbon()
        {
            RefreshRibbon(false);
        }

        /// <summary>
        /// Tells any listening ribbon to re-parse its state, with a signal if the page static buttons shall be
        /// fore static or dynamic.
        /// </summary>
        /// <param name="complete">True if we want to loop through all page button, else False.</param>
        public void RefreshRibbon(bool complete)
        {
            if (Refreshed != null)
                Refreshed(complete);
        }

        /// <summary>
        /// Merges this state with another, overriding any collisions by other.
        /// </summary>
        /// <param name="state">Another state object to use as source data.</param>
        public void Merge(RibbonState state)
        {
            if (state == null)
            {
                return;
            }

            // Whole entries from the source replace ours. The entry objects are shared, so later
            // changes made through either RibbonState show in both.
            foreach (KeyValuePair<string, RibbonStateData> pair in state._stateData)
                _stateData[pair.Key] = pair.Value;

            // The active category and page are always taken from the source, even when it has none
            // set, so merging can clear them here.
            _activeCategory = state.ActiveCategory;
            _activePage = state._activePage;
        }

        /// <summary>
        /// Used for enabling multiple states at once.
        /// </summary>
        /// <param name="names">One or multiple state names.</param>
        public void Enable(params string[] names)
        {
            foreach (string name in names)
            {
                RibbonStateData state = GetData(name);
                state.Enabled = true;
            }
        }

        /// <summary>
        /// Will enable a state name and add a delegate to act during a state-activation.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <param name="clickAction">Delegate to perform.</param>
        public void Enable(string name, Action clickAction)
        {
            RibbonStateData state = GetData(name);
            state.Enabled = true;
            state.Action = clickAction;
        }

        public void Check(string name, bool @checked)
        {
            RibbonStateData state = GetData(name);
            state.Checked = @checked;
        }

        /// <summary>
        /// Will enable a state name and add a combo/list and a selected index value.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <param name="listItems">A list to be added to the state.</param>
        /// <param name="itemIndex">Set indicator for selected item.</param>
        public void Enable(string name, object[] listItems, int itemIndex)
        {
            RibbonStateData state = GetData(name);
            state.Enabled = true;
            state.ListItems = listItems;
            // EditValue holds the selected index itself here, an int, not the selected item.
            state.EditValue = itemIndex;
        }

        /// <summary>
        /// Will set a text value for a state with a RepositoryItemTextEdit control.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <param name="editValue">The string value to apply to the control.</param>
        public void Enable(string name, object editValue)
        {
            // This overload does not set Enabled: an existing disabled state stays disabled, while
            // a new one is enabled by default.
            RibbonStateData state = GetData(name);
            state.EditValue = editValue;
        }

        /// <summary>
        /// An overload to enable that takes an IEnumerable of string a List to be added to the state of a
        /// RepositoryItemComboBox control.
        /// </summary>
        /// <typeparam name="T">The type of value in items.</typeparam>
        /// <param name="name">State name.</param>
        /// <param name="listItems">The list to add, usually a ComboBox list.</param>
        /// <param name="listClickAction">The action to perform when value is selected.</param>
        public void Enable<T>(string name, IEnumerable<T> listItems, Action<int, T> listClickAction)
        {
            RibbonStateData state = GetData(name);
            state.Enabled = true;
            // The stored list action casts its object argument back to T, so invoking it with a
            // value of another type throws InvalidCastException.
            state.ListAction = (a, b) => listClickAction(a, (T)b);
            state.ListItems = listItems;
        }

        /// <summary>
        /// Will enable a state a state name and add a text value for a state with a RepositoryItemTextEdit control
        /// and bind a method to the control to be fired when the EditValue property changes.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <param name="editValue">The string value to apply to the control.</param>
        /// <param name="editValueAction">The action to be applied when EditValue chages.</param>
        public void Enable(string name, object editValue, Action<object> editValueAction)
        {
            RibbonStateData state = GetData(name);
            state.Enabled = true;
            state.EditValue = editValue;
            state.EditValueAction = editValueAction;
        }

        /// <summary>
        /// Used for disabling multiple states at once.
        /// </summary>
        /// <param name="names">One or multiple state names.</param>
        public void Disable(params string[] names)
        {
            // Disabling an unknown name still creates an entry, which then reports Enabled false
            // and empty roles.
            foreach (string name in names)
            {
                RibbonStateData state = GetData(name);
                state.Enabled = false;
            }
        }

        /// <summary>
        /// Remvoce a previuosly applied state
        /// </summary>
        /// <param name="name">State name.</param>
        public void Remove(string name)
        {
            if (_stateData.ContainsKey(name))
            {
                _stateData.Remove(name);
            }
        }

        /// <summary>
        /// Active <see cref="RibbonCategory"/>.
        /// </summary>
        public string ActiveCategory
        {
            get
            {
                return _activeCategory;
            }
        }

        /// <summary>
        /// Active <see cref="RibbonPage"/>.
        /// </summary>
        public string ActivePage
        {
            get
            {
                return _activePage;
            }
        }

        /// <summary>
        /// Sets an internal reference to the currently active Page for easier lookup.
        /// </summary>
        /// <param name="category">The active Category.</param>
        /// <param name="page">The active Page object.</param>
        public void SetActivePage(string category, string page)
        {
            // Both fields are set before the handler runs, so ActivePageChanged can read a
            // consistent category and page.
            _activeCategory = category;
            _activePage = page;

            if (ActivePageChanged != null)
                ActivePageChanged();
        }

        /// <summary>
        /// Used to set a state with roles.
        /// </summary>
        /// <param name="name">Name or names of states.</param>
        /// <returns>A modified <see cref="RibbonState"/> object.</returns>
        public EnableByRoleExpression EnableRoles(string name)
        {
            return new EnableByRoleExpression(name, this);
        }

        /// <summary>
        /// Check if a stat is enabled.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <returns>True if the state is enabled.</returns>
        public bool IsEnabled(string name)
        {
            // An unknown name reports false here, even though creating it through any setter would
            // default it to enabled.
            return _stateData.ContainsKey(name) && _stateData[name].Enabled;
        }

        /// <summary>
        /// Gets the active Action property of a State.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <returns>An Action, or null.</returns>
        public Action GetAction(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.Action : null;
        }

        public Action<int, object> GetListAction(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.ListAction : null;
        }

        public object GetEditValue(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.EditValue : null;
        }

        public Action<object> GetEditValueAction(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.EditValueAction : null;
        }

        /// <summary>
        /// Gets an IEnumerable that was supplied as Items during the enable-call.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <returns>An IEnumerable or null.</returns>
        public IEnumerable GetListItems(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.ListItems : null;
        }

        public bool GetChecked(string name)
        {
            RibbonStateData state;
            return _stateData.TryGetValue(name, out state) ? state.Checked : false;
        }

        /// <summary>
        /// Gets the roles for a state item.
        /// </summary>
        /// <param name="name">State name.</param>
        /// <returns>An array of string, empty array if unset.</returns>
        public string[] GetRolesFor(string name)
        {
            // Returns the stored array itself, as passed to For, not a copy; callers that modify
            // it change the state's roles.
            return _stateData.ContainsKey(name) ? _stateData[name].Roles : new string[0];
        }

        /// <summary>
        /// Contains state information for RibbonStates
        /// </summary>
        internal class RibbonStateData
        {
            /// <summary>
            /// Checkbox value for a list of features.
            /// </summary>
            public bool Checked;

            /// <summary>
            /// <c>True</c> if State is enabled.
            /// </summary>
            public bool Enabled;

            /// <summary>
            /// An object holding data for a text editor.
            /// </summary>
            public object EditValue;

            /// <summary>
            /// Enabled roles for State.
            /// </summary>
            public string[] Roles;

            /// <summary>
            /// An Action if any if defined.
            /// </summary>
            public Action Action;

            /// <summary>
            /// An Action triggered by a list-pic.
            /// </summary>
            public Action<int, object> ListAction;

            /// <summary>
            /// An Action taht is triggered if the EditValue of a <see cref="DevExpress.XtraEditors.Repository.RepositoryItemTextEdit"/>
            /// is changes (e.g key press from user or programmatically).
            /// </summary>
            public Action<object> EditValueAction;

            /// <summary>
            /// An IEnumerable, normally a list of string.
            /// </summary>
            public IEnumerable ListItems;
        }

        /// <summary>
        /// EnableRoles(name).For(roles) assigns roles to one state; _names is used as a single
        /// dictionary key.
        /// </summary>
        public class EnableByRoleExpression
        {
            private readonly string _names;
            private readonly RibbonState _state;

            internal EnableByRoleExpression(string names, RibbonState state)
            {
                _names = names;
                _state = state;
            }

            public void For(params string[] roles)
            {
                // Replaces any earlier roles rather than adding to them. Calling For with no
                // arguments sets an empty array, and creating the entry here leaves it enabled.
                RibbonStateData state = _state.GetData(_names);
                state.Roles = roles;
            }
        }
    }
}
