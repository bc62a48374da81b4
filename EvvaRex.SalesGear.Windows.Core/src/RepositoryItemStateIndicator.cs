/*
 * Supplies the repository settings for the StateIndicator editor and registers the editor type,
 * these settings, StateIndicatorViewInfo and StateIndicatorPainter with DevExpress's default
 * editor registry under the name "StateIndicator". Height is never automatic. CustomHeight is read
 * by StateIndicatorViewInfo when a host asks for a height, and ReadOnly is pushed down to the
 * child controls of the owning editor.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    [UserRepositoryItem("RegisterStateIndicator")]
    public class RepositoryItemStateIndicator : RepositoryItem
    {
        private int _customHeight;

        /// <summary>
        /// Runs once, before the type is first used, so the editor is registered before any
        /// instance is created; StateIndicator's static constructor calls the same method.
        /// </summary>
        static RepositoryItemStateIndicator()
        {
            RegisterStateIndicator();
        }

        public static void RegisterStateIndicator()
        {
            EditorClassInfo info = new EditorClassInfo("StateIndicator", typeof(StateIndicator), typeof(RepositoryItemStateIndicator),
                typeof(StateIndicatorViewInfo), new StateIndicatorPainter(), true, null);
            EditorRegistrationInfo.Default.Editors.Add(info);
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoHeight
        {
            get
            {
                return false;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return "StateIndicator";
            }
        }

        [DefaultValue(0), Description("Gets or sets the height of the picture editor when it works as an inplace control."), Category("Behavior")]
        public int CustomHeight
        {
            get
            {
                return _customHeight;
            }
            set
            {
                // Negative heights clamp to 0, so -5 becomes 0, and 0 means the measured best-fit
                // height is used. An unchanged value returns before OnPropertiesChanged, so owners
                // are not notified without a change.
                if (value < 0) value = 0;
                if (CustomHeight == value) return;
                _customHeight = value;
                OnPropertiesChanged();
            }
        }

        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
                // Read-only turns child grids into display-only mode and disables all other child
                // controls; without an owner editor only the flag is stored.
                if (OwnerEdit == null) return;
                foreach (Control ctrl in OwnerEdit.Controls)
                    if (ctrl is ExGridControl)
                    {
                        var g = (GridControl) ctrl;
                        // Only grids whose main view is an ExGridView are switched; grids with any
                        // other main view are left as they are.
                        if (g.MainView is ExGridView)
                        {
                            var v = (ExGridView) g.MainView;
                            v.SetDisplayReadOnly(!value);
                        }
                    }
                    else
                        ctrl.Enabled = !value;
            }
        }
    }

}
