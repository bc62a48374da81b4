using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// Lays out the small dialogs of this folder (logon, change password): captions, edits and
    /// buttons at their places, and the fixed dialog around them.
    /// </summary>
    internal static class DialogLayout
    {
        public static void Label(LabelControl label, string name, int x, int y, int width, string text)
        {
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 13);
            label.Text = text;
        }

        public static void Edit(TextEdit edit, string name, int x, int y, int width, int tabIndex, bool password)
        {
            edit.Location = new Point(x, y);
            edit.Name = name;
            if (password)
                edit.Properties.PasswordChar = '*';
            edit.Size = new Size(width, 20);
            edit.TabIndex = tabIndex;
        }

        public static void Button(SimpleButton button, string name, int x, int y, int width, int tabIndex, string text, EventHandler click)
        {
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(width, 23);
            button.TabIndex = tabIndex;
            button.Text = text;
            if (click != null)
                button.Click += click;
        }

        /// <summary>
        /// The cancel button closes the dialog with Cancel; the controls are added in the order given.
        /// </summary>
        public static void Dialog(Form form, string name, string text, int height, IButtonControl accept, SimpleButton cancel, params Control[] controls)
        {
            cancel.DialogResult = DialogResult.Cancel;
            form.AcceptButton = accept;
            form.CancelButton = cancel;
            form.ClientSize = new Size(431, height);
            foreach (var control in controls)
                form.Controls.Add(control);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Name = name;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = text;
        }
    }
}
