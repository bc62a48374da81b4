/*
 * A grid view that uses ExGridDataController to obtain error information from row objects, commits
 * choice-style editors as soon as their value changes, and can switch to a skin-based read-only
 * appearance. ExGridControl calls SetDisplayReadOnly whenever its Enabled state or look and feel
 * changes.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Skins;
using System.Drawing;
using System.ComponentModel;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class ExGridView:GridView
    {
        public ExGridView()
        {
        }

        public ExGridView(GridControl ownerGrid)
            : base(ownerGrid)
        {
        }

        protected override DevExpress.Data.BaseGridController CreateDataController()
        {
            return new ExGridDataController(this);
        }

        /// <summary>
        /// When true, the data controller bypasses row-supplied validation state and returns the
        /// grid's standard error information.
        /// </summary>
        [DefaultValue(false)]
        public bool SkipEnhancedErrorInfo { get; set; }

        protected override string ViewName
        {
            get { return typeof(ExGridView).Name; }
        }

        /// <summary>
        /// Appearance colors saved when read-only display is turned on and written back when it is
        /// turned off.
        /// </summary>
        Color _emptyColor;
        Color _rowColor;
        Color _textColor;
        Color _headerTextColor;

        protected override void RaiseShownEditor()
        {
            base.RaiseShownEditor();
            // Hooks the editor that was just shown so that a value change can be posted at once.
            ActiveEditor.EditValueChanged += new System.EventHandler(ActiveEditorEditValueChanged);
        }

        void ActiveEditorEditValueChanged(object sender, System.EventArgs e)
        {
            // Only checkbox, combo box, radio group and lookup editors are posted immediately, so
            // one click or selection reaches the data source without leaving the cell.
            if (ActiveEditor is DevExpress.XtraEditors.CheckEdit
                || ActiveEditor is DevExpress.XtraEditors.ComboBoxEdit
                || ActiveEditor is DevExpress.XtraEditors.RadioGroup
                || ActiveEditor is DevExpress.XtraEditors.LookUpEdit)
                PostEditor();
        }


        public void SetDisplayReadOnly(bool enabled)
        {

            // The current colors are saved before they are replaced by the skin's read-only
            // background and disabled text colors.
            if (!enabled)
            {
                _emptyColor = Appearance.Empty.BackColor;
                _rowColor = Appearance.Row.BackColor;
                _textColor = Appearance.Row.ForeColor;
                _headerTextColor = Appearance.HeaderPanel.ForeColor;

                var skin = CommonSkins.GetSkin(LookAndFeel);

                var backColor = skin.Colors[CommonColors.ReadOnly];
                var foreColor = skin.Colors[CommonColors.DisabledText];
                var headerTextColor = skin.Colors[CommonColors.DisabledText];

                Appearance.Empty.BackColor = backColor;
                Appearance.Row.BackColor = backColor;
                Appearance.Row.ForeColor = foreColor;
                Appearance.HeaderPanel.ForeColor = headerTextColor;
            }
            else
            {
                // Before any disabled call the saved fields hold default Color values. That causes
                // no problem, because the Use flags below turn off when enabled is true.
                Appearance.Empty.BackColor = _emptyColor;
                Appearance.Row.BackColor = _rowColor;
                Appearance.Row.ForeColor = _textColor;
                Appearance.HeaderPanel.ForeColor = _headerTextColor;
            }
            // Each Use flag is the inverse of enabled, so the custom colors apply only in
            // read-only mode, and editing is allowed only when enabled.
            Appearance.Row.Options.UseBackColor = !enabled;
            Appearance.Empty.Options.UseBackColor = !enabled;
            Appearance.Row.Options.UseForeColor = !enabled;
            Appearance.HeaderPanel.Options.UseForeColor = !enabled;
            OptionsBehavior.Editable = enabled;
        }
    }
}
