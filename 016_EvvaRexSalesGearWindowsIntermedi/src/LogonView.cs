using System;
using System.Collections.Generic;
using System.Drawing;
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
            get { return cbeIntermediary.EditValue as Domain.Intermediary.Intermediary; }
            set { cbeIntermediary.EditValue = value; }
        }

        public UserMode UserMode
        {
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
            if (ChangePassword != null && SelectedIntermediary != null)
                ChangePassword();
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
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
            // 
            // lblIntermediary
            // 
            lblIntermediary.Location = new Point(12, 15);
            lblIntermediary.Name = "lblIntermediary";
            lblIntermediary.Size = new Size(90, 13);
            lblIntermediary.Text = "Intermediary";
            // 
            // cbeIntermediary
            // 
            cbeIntermediary.Location = new Point(108, 12);
            cbeIntermediary.Name = "cbeIntermediary";
            cbeIntermediary.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbeIntermediary.Size = new Size(230, 20);
            cbeIntermediary.TabIndex = 0;
            cbeIntermediary.SelectedIndexChanged += cbeIntermediary_SelectedIndexChanged;
            // 
            // sbNewIntermediary
            // 
            sbNewIntermediary.Location = new Point(344, 10);
            sbNewIntermediary.Name = "sbNewIntermediary";
            sbNewIntermediary.Size = new Size(75, 23);
            sbNewIntermediary.TabIndex = 1;
            sbNewIntermediary.Text = "New...";
            sbNewIntermediary.Click += sbNewIntermediary_Click;
            // 
            // lblPassword
            // 
            lblPassword.Location = new Point(12, 41);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(90, 13);
            lblPassword.Text = "Password";
            // 
            // tePassword
            // 
            tePassword.Location = new Point(108, 38);
            tePassword.Name = "tePassword";
            tePassword.Properties.PasswordChar = '*';
            tePassword.Size = new Size(230, 20);
            tePassword.TabIndex = 2;
            // 
            // lblUserMode
            // 
            lblUserMode.Location = new Point(12, 67);
            lblUserMode.Name = "lblUserMode";
            lblUserMode.Size = new Size(90, 13);
            lblUserMode.Text = "User Mode";
            // 
            // cbeUserMode
            // 
            cbeUserMode.Location = new Point(108, 64);
            cbeUserMode.Name = "cbeUserMode";
            cbeUserMode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbeUserMode.Size = new Size(230, 20);
            cbeUserMode.TabIndex = 3;
            // 
            // sbChangePassword
            // 
            sbChangePassword.Location = new Point(12, 100);
            sbChangePassword.Name = "sbChangePassword";
            sbChangePassword.Size = new Size(120, 23);
            sbChangePassword.TabIndex = 4;
            sbChangePassword.Text = "Change Password...";
            sbChangePassword.Click += sbChangePassword_Click;
            // 
            // sbOK
            // 
            sbOK.Location = new Point(263, 100);
            sbOK.Name = "sbOK";
            sbOK.Size = new Size(75, 23);
            sbOK.TabIndex = 5;
            sbOK.Text = "OK";
            sbOK.Click += sbOK_Click;
            // 
            // sbCancel
            // 
            sbCancel.DialogResult = DialogResult.Cancel;
            sbCancel.Location = new Point(344, 100);
            sbCancel.Name = "sbCancel";
            sbCancel.Size = new Size(75, 23);
            sbCancel.TabIndex = 6;
            sbCancel.Text = "Cancel";
            // 
            // LogonView
            // 
            AcceptButton = sbOK;
            CancelButton = sbCancel;
            ClientSize = new Size(431, 135);
            Controls.Add(lblIntermediary);
            Controls.Add(cbeIntermediary);
            Controls.Add(sbNewIntermediary);
            Controls.Add(lblPassword);
            Controls.Add(tePassword);
            Controls.Add(lblUserMode);
            Controls.Add(cbeUserMode);
            Controls.Add(sbChangePassword);
            Controls.Add(sbOK);
            Controls.Add(sbCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LogonView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Logon";
            ResumeLayout(false);
        }
    }
}
