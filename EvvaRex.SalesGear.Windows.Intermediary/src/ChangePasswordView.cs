/*
 * Shows a modal dialog for changing the password or clearing it with a reset code. The presenter
 * reads the four entered texts through the interface properties. It supplies the two delegates
 * that carry out each attempt and report whether it succeeded. A dialog result of OK, which closes
 * the dialog, is set only when the delegate returns true, so a failed attempt leaves the dialog
 * open for another try.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// Changes the password (existing, new and its confirmation) or clears it with a reset code.
    /// Each button closes the dialog only when the presenter accepts what was entered.
    /// </summary>
    public class ChangePasswordView : ModalView, IChangePasswordView
    {
        private LabelControl lblExistingPassword;
        private TextEdit teExistingPassword;
        private LabelControl lblNewPassword;
        private TextEdit teNewPassword;
        private LabelControl lblConfirmNewPassword;
        private TextEdit teConfirmNewPassword;
        private LabelControl lblResetCode;
        private TextEdit teResetCode;
        private SimpleButton sbResetPassword;
        private SimpleButton sbOK;
        private SimpleButton sbCancel;

        public ChangePasswordView()
        {
            InitializeComponent();
        }

        #region IChangePasswordView Members

        public string ExistingPassword
        {
            get { return teExistingPassword.Text; }
        }

        public string NewPassword
        {
            get { return teNewPassword.Text; }
        }

        public string ConfirmNewPassword
        {
            get { return teConfirmNewPassword.Text; }
        }

        public string ResetCode
        {
            get { return teResetCode.Text; }
        }

        public Func<bool> TryChangePassword { get; set; }

        public Func<bool> TryResetPassword { get; set; }

        #endregion

        private void sbOK_Click(object sender, EventArgs e)
        {
            // With no delegate assigned, the click does nothing and the dialog stays open.
            if (TryChangePassword != null && TryChangePassword())
                DialogResult = DialogResult.OK;
        }

        private void sbResetPassword_Click(object sender, EventArgs e)
        {
            // A reset that succeeds closes the dialog with OK, the same result as a successful
            // change.
            if (TryResetPassword != null && TryResetPassword())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The tab order runs through the three password fields, then OK (3), then the reset code
        /// (4), the reset button (5) and Cancel (6). From the confirmation field, Tab therefore
        /// moves straight to OK and skips the reset controls.
        /// </summary>
        private void InitializeComponent()
        {
            lblExistingPassword = new LabelControl();
            teExistingPassword = new TextEdit();
            lblNewPassword = new LabelControl();
            teNewPassword = new TextEdit();
            lblConfirmNewPassword = new LabelControl();
            teConfirmNewPassword = new TextEdit();
            lblResetCode = new LabelControl();
            teResetCode = new TextEdit();
            sbResetPassword = new SimpleButton();
            sbOK = new SimpleButton();
            sbCancel = new SimpleButton();
            SuspendLayout();
            DialogLayout.Label(lblExistingPassword, "lblExistingPassword", 12, 15, 130, "Current Password");
            DialogLayout.Edit(teExistingPassword, "teExistingPassword", 148, 12, 190, 0, true);
            DialogLayout.Label(lblNewPassword, "lblNewPassword", 12, 41, 130, "New Password");
            DialogLayout.Edit(teNewPassword, "teNewPassword", 148, 38, 190, 1, true);
            DialogLayout.Label(lblConfirmNewPassword, "lblConfirmNewPassword", 12, 67, 130, "Confirm New Password");
            DialogLayout.Edit(teConfirmNewPassword, "teConfirmNewPassword", 148, 64, 190, 2, true);
            DialogLayout.Label(lblResetCode, "lblResetCode", 12, 105, 130, "Reset Code");
            DialogLayout.Edit(teResetCode, "teResetCode", 148, 102, 190, 4, false);
            DialogLayout.Button(sbResetPassword, "sbResetPassword", 344, 100, 75, 5, "Reset", sbResetPassword_Click);
            DialogLayout.Button(sbOK, "sbOK", 263, 140, 75, 3, "OK", sbOK_Click);
            DialogLayout.Button(sbCancel, "sbCancel", 344, 140, 75, 6, "Cancel", null);
            DialogLayout.Dialog(this, "ChangePasswordView", "Change Password", 175, sbOK, sbCancel, lblExistingPassword, teExistingPassword,
                lblNewPassword, teNewPassword, lblConfirmNewPassword, teConfirmNewPassword, lblResetCode, teResetCode, sbResetPassword, sbOK, sbCancel);
            ResumeLayout(false);
        }
    }
}
