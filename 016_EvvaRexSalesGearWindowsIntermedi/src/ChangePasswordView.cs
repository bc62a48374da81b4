using System;
using System.Drawing;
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
            if (TryChangePassword != null && TryChangePassword())
                DialogResult = DialogResult.OK;
        }

        private void sbResetPassword_Click(object sender, EventArgs e)
        {
            if (TryResetPassword != null && TryResetPassword())
                DialogResult = DialogResult.OK;
        }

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
            // 
            // lblExistingPassword
            // 
            lblExistingPassword.Location = new Point(12, 15);
            lblExistingPassword.Name = "lblExistingPassword";
            lblExistingPassword.Size = new Size(130, 13);
            lblExistingPassword.Text = "Current Password";
            // 
            // teExistingPassword
            // 
            teExistingPassword.Location = new Point(148, 12);
            teExistingPassword.Name = "teExistingPassword";
            teExistingPassword.Properties.PasswordChar = '*';
            teExistingPassword.Size = new Size(190, 20);
            teExistingPassword.TabIndex = 0;
            // 
            // lblNewPassword
            // 
            lblNewPassword.Location = new Point(12, 41);
            lblNewPassword.Name = "lblNewPassword";
            lblNewPassword.Size = new Size(130, 13);
            lblNewPassword.Text = "New Password";
            // 
            // teNewPassword
            // 
            teNewPassword.Location = new Point(148, 38);
            teNewPassword.Name = "teNewPassword";
            teNewPassword.Properties.PasswordChar = '*';
            teNewPassword.Size = new Size(190, 20);
            teNewPassword.TabIndex = 1;
            // 
            // lblConfirmNewPassword
            // 
            lblConfirmNewPassword.Location = new Point(12, 67);
            lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            lblConfirmNewPassword.Size = new Size(130, 13);
            lblConfirmNewPassword.Text = "Confirm New Password";
            // 
            // teConfirmNewPassword
            // 
            teConfirmNewPassword.Location = new Point(148, 64);
            teConfirmNewPassword.Name = "teConfirmNewPassword";
            teConfirmNewPassword.Properties.PasswordChar = '*';
            teConfirmNewPassword.Size = new Size(190, 20);
            teConfirmNewPassword.TabIndex = 2;
            // 
            // lblResetCode
            // 
            lblResetCode.Location = new Point(12, 105);
            lblResetCode.Name = "lblResetCode";
            lblResetCode.Size = new Size(130, 13);
            lblResetCode.Text = "Reset Code";
            // 
            // teResetCode
            // 
            teResetCode.Location = new Point(148, 102);
            teResetCode.Name = "teResetCode";
            teResetCode.Size = new Size(190, 20);
            teResetCode.TabIndex = 4;
            // 
            // sbResetPassword
            // 
            sbResetPassword.Location = new Point(344, 100);
            sbResetPassword.Name = "sbResetPassword";
            sbResetPassword.Size = new Size(75, 23);
            sbResetPassword.TabIndex = 5;
            sbResetPassword.Text = "Reset";
            sbResetPassword.Click += sbResetPassword_Click;
            // 
            // sbOK
            // 
            sbOK.Location = new Point(263, 140);
            sbOK.Name = "sbOK";
            sbOK.Size = new Size(75, 23);
            sbOK.TabIndex = 3;
            sbOK.Text = "OK";
            sbOK.Click += sbOK_Click;
            // 
            // sbCancel
            // 
            sbCancel.DialogResult = DialogResult.Cancel;
            sbCancel.Location = new Point(344, 140);
            sbCancel.Name = "sbCancel";
            sbCancel.Size = new Size(75, 23);
            sbCancel.TabIndex = 6;
            sbCancel.Text = "Cancel";
            // 
            // ChangePasswordView
            // 
            AcceptButton = sbOK;
            CancelButton = sbCancel;
            ClientSize = new Size(431, 175);
            Controls.Add(lblExistingPassword);
            Controls.Add(teExistingPassword);
            Controls.Add(lblNewPassword);
            Controls.Add(teNewPassword);
            Controls.Add(lblConfirmNewPassword);
            Controls.Add(teConfirmNewPassword);
            Controls.Add(lblResetCode);
            Controls.Add(teResetCode);
            Controls.Add(sbResetPassword);
            Controls.Add(sbOK);
            Controls.Add(sbCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangePasswordView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Change Password";
            ResumeLayout(false);
        }
    }
}
