/*
 * Extension helpers for DevExpress editors and WinForms controls: a hover-only popup style for
 * buttons, loading items into combo boxes and radio groups, and a search through a control tree
 * that finds and focuses the control bound to a given object and property.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using System.Drawing;
using DevExpress.Data.Filtering;

namespace EvvaRex.SalesGear.Windows.Core
{
    public static class Extensions
    {
        /// <summary>
        /// Restores the style that AsPopup stored in Tag; the unboxing cast throws if Tag does not
        /// hold a LookAndFeelStyle.
        /// </summary>
        public static void PopupMouseEnter(object sender, EventArgs e)
        {
            var _Button = (SimpleButton)sender;
            _Button.LookAndFeel.Style = (LookAndFeelStyle)_Button.Tag;
        }

        public static void PopupMouseLeave(object sender, EventArgs e)
        {
            var _Button = (SimpleButton)sender;
            _Button.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        }

        /// <summary>
        /// The original style is kept in Tag and the button rests in the UltraFlat style. It shows
        /// its own style only while the mouse is over it, and loss of mouse capture also counts as
        /// leaving.
        /// </summary>
        public static void AsPopup(this SimpleButton button)
        {
            button.Tag = button.LookAndFeel.Style;
            button.LookAndFeel.UseDefaultLookAndFeel = false;
            button.StyleController = null;
            button.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            button.AllowFocus = false;
            button.Appearance.BackColor = Color.Transparent;
            button.Appearance.Options.UseBackColor = true;
            button.MouseEnter += PopupMouseEnter;
            button.MouseLeave += PopupMouseLeave;
            button.MouseCaptureChanged += PopupMouseLeave;
        }

        public static void AddItems<T>(this ComboBoxEdit comboBox, IEnumerable<T> items)
        {
            // Existing items are cleared first, so the list ends up holding exactly the given
            // sequence.
            comboBox.Properties.Items.Clear();
            foreach (var item in items)
                comboBox.Properties.Items.Add(item);
        }

        public static void AddItems<T>(this DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox, IEnumerable<T> items)
        {
            comboBox.Items.Clear();
            foreach (var item in items)
                comboBox.Items.Add(item);
        }

        /// <summary>
        /// Unlike the combo box overloads, this one appends without clearing; each item is both the
        /// value and, through ToString, the caption, so a null reference item throws.
        /// </summary>
        public static void AddItems<T>(this RadioGroup radioGroup, IEnumerable<T> items)
        {
            foreach (var item in items)
                radioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(item, item.ToString()));
        }

        /// <summary>
        /// Searches depth first, looking inside a control's children before the control itself, and
        /// returns the first match or null. The match is either a grid whose rows can hold source,
        /// in which case the row and column are focused and the editor opened, or a control whose
        /// first data binding targets propertyName on source.
        /// </summary>
        public static Control SelectDataBoundControl(this Control controlParent, object source, string propertyName)
        {
            foreach (Control ctrl in controlParent.Controls)
            {
                if (ctrl.Controls.Count > 0)
                {
                    var parentResult = SelectDataBoundControl(ctrl, source, propertyName);
                    if (parentResult != null)
                        return parentResult;
                }

                var grid = ctrl as GridControl;
                if (grid != null)
                {
                    var list = ListBindingHelper.GetList(grid.DataSource, grid.DataMember);
                    Type itemType = null;
                    // When the grid is bound through a BindingSource, the item type and the list
                    // are read from the BindingSource's own data source and member.
                    var bindingSource = list as BindingSource;
                    if (bindingSource != null)
                    {
                        itemType = ListBindingHelper.GetListItemType(bindingSource.DataSource, bindingSource.DataMember);
                        list = ListBindingHelper.GetList(bindingSource.DataSource, bindingSource.DataMember);
                    }
                    else itemType = ListBindingHelper.GetListItemType(grid.DataSource, grid.DataMember);

                    // The check is made against the runtime type of source, so source must not be
                    // null.
                    if (source.GetType().IsAssignableFrom(itemType))
                    {
                        grid.Select();
                        var view = grid.MainView as ColumnView;
                        if (view != null)
                        {
                            // IndexOf returns -1 if source is not in the list; that list index is
                            // turned into a row handle, which accounts for any sorting or grouping
                            // in the view.
                            var index = ((IList)list).IndexOf(source);
                            var rowHandle = view.GetRowHandle(index);
                            view.FocusedRowHandle = rowHandle;
                            view.FocusedColumn = view.Columns[propertyName];
                            view.ShowEditor();
                        }
                        // The grid is returned even when its main view is not a ColumnView and no
                        // row was focused.
                        return grid;
                    }
                }


                // Only the first data binding of each control is checked.
                if (ctrl.DataBindings.Count == 0) continue;
                var binding = ctrl.DataBindings[0];
                if (!binding.IsBinding) continue;
                if (binding.BindingMemberInfo.BindingMember == propertyName)
                {
                    // The object equality here compares references, so only the exact bound
                    // instance matches.
                    if (binding.BindingManagerBase.Current == source)
                    {
                        ctrl.Select();
                        return ctrl;
                    }
                }
            }
            return null;
        }
    }
}
