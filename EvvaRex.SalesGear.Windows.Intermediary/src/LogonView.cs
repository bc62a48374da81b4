/*
 * Collects an intermediary, a password and an optional user mode for a presenter. The presenter
 * reads these through properties and is called back through the Action and Func delegates. It
 * fills the combos by setting Intermediaries and UserModes. Choosing an intermediary raises
 * IntermediaryChanged. OK asks TryLogonIntermediary and sets DialogResult only on true, so a
 * failed logon leaves the dialog open for another try. AllowUserMode shows or hides the user-mode
 * row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// Logon dialog: the intermediary, the password and, where allowed, the user mode. OK closes
    /// the dialog only when the presenter accepts the logon.
    /// </summary>
    public class LogonView : ModalView, ILogonView
    {
        private LabelControl lblIntermediary;
        private ComboBoxEdit cbeIntermediary;
        private SimpleButton sbNewIntermediary;
        private LabelControl lblPassword;
        private TextEdit tePassword;
        private LabelControl lblUserMode;
        private ComboBoxEdit cbeUserMode;
        private SimpleButton sbChangePassword;
        private SimpleButton sbOK;
        private SimpleButton sbCancel;

        public LogonView()
        {
            InitializeComponent();
        }

        #region ILogonView Members

        public IEntityCollection<Domain.Intermediary.Intermediary> Intermediaries
        {
            // Write-only: the presenter pushes the list in and reads the choice back through
            // SelectedIntermediary.
            set { cbeIntermediary.AddItems(value); }
        }

        public Func<bool> TryLogonIntermediary { get; set; }

        public Action ChangePassword { get; set; }

        public string Password
        {
            get { return tePassword.Text; }
        }

        public Domain.Intermediary.Intermediary SelectedIntermediary
        {
            // The as cast yields null when nothing is selected, and the button handlers check for
            // that.
            get { return cbeIntermediary.EditValue as Domain.Intermediary.Intermediary; }
            set { cbeIntermediary.EditValue = value; }
        }

        public UserMode UserMode
        {
            // Null when no user mode is chosen, which includes when the row is hidden and was
            // never set.
            get { return cbeUserMode.EditValue as UserMode; }
            set { cbeUserMode.EditValue = value; }
        }

        public Action NewIntermediary { get; set; }

        public Action IntermediaryChanged { get; set; }

        public IEnumerable<UserMode> UserModes
        {
            set { cbeUserMode.AddItems(value); }
        }

        public bool AllowUserMode
        {
            set
            {
                // The label and the combo are toggled together; UserMode still returns whatever
                // the hidden combo holds.
                lblUserMode.Visible = value;
                cbeUserMode.Visible = value;
            }
        }

        #endregion

        private void cbeIntermediary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised when the presenter sets the selection, so the user modes follow it.
            if (IntermediaryChanged != null)
                IntermediaryChanged();
        }

        private void sbNewIntermediary_Click(object sender, EventArgs e)
        {
            if (NewIntermediary != null)
                NewIntermediary();
        }

        private void sbChangePassword_Click(object sender, EventArgs e)
        {
            // Does nothing until an intermediary is chosen, so ChangePassword can rely on
            // SelectedIntermediary being non-null.
            if (ChangePassword != null && SelectedIntermediary != null)
                ChangePassword();
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            // When the delegate is unset or returns false, DialogResult stays None and the modal
            // form does not close.
            if (TryLogonIntermediary != null && TryLogonIntermediary())
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblIntermediary = new LabelControl();
            cbeIntermediary = new ComboBoxEdit();
            sbNewIntermediary = new SimpleButton();
            lblPassword = new LabelControl();
            tePassword = new TextEdit();
            lblUserMode = new LabelControl();
            cbeUserMode = new ComboBoxEdit();
            sbChangePassword = new SimpleButton();
            sbOK = new SimpleButton();
            sbCancel = new SimpleButton();
            SuspendLayout();
            DialogLayout.Label(lblIntermediary, "lblIntermediary", 12, 15, 90, "Intermediary");
            DialogLayout.Edit(cbeIntermediary, "cbeIntermediary", 108, 12, 230, 0, false);
            cbeIntermediary.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbeIntermediary.SelectedIndexChanged += cbeIntermediary_SelectedIndexChanged;
            DialogLayout.Button(sbNewIntermediary, "sbNewIntermediary", 344, 10, 75, 1, "New...", sbNewIntermediary_Click);
            DialogLayout.Label(lblPassword, "lblPassword", 12, 41, 90, "Password");
            DialogLayout.Edit(tePassword, "tePassword", 108, 38, 230, 2, true);
            DialogLayout.Label(lblUserMode, "lblUserMode", 12, 67, 90, "User Mode");
            DialogLayout.Edit(cbeUserMode, "cbeUserMode", 108, 64, 230, 3, false);
            cbeUserMode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            DialogLayout.Button(sbChangePassword, "sbChangePassword", 12, 100, 120, 4, "Change Password...", sbChangePassword_Click);
            DialogLayout.Button(sbOK, "sbOK", 263, 100, 75, 5, "OK", sbOK_Click);
            DialogLayout.Button(sbCancel, "sbCancel", 344, 100, 75, 6, "Cancel", null);
            DialogLayout.Dialog(this, "LogonView", "Logon", 135, sbOK, sbCancel, lblIntermediary, cbeIntermediary, sbNewIntermediary,
                lblPassword, tePassword, lblUserMode, cbeUserMode, sbChangePassword, sbOK, sbCancel);
            ResumeLayout(false);
        }
    }
}
