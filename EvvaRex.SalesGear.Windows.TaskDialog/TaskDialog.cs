// The task dialog of EvvaRex.SalesGear.Windows.TaskDialog (an assembly the tree misses), in its
// plainest working form: a WinForms dialog with an icon, the main instruction, the content, the
// expanded information, the caller's buttons (as command links when asked) and the common buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.TaskDialog
{
    /// <summary>
    /// Common buttons; a pressed one is returned by Show as its DialogResult value.
    /// </summary>
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        OK = 1,
        Yes = 2,
        No = 4,
        Cancel = 8
    }

    public enum TaskDialogIcon
    {
        None,
        Information,
        Warning
    }

    /// <summary>
    /// ForceCommandLinks stacks the buttons of CreateButtons as wide command links above the common buttons.
    /// </summary>
    public enum CommandLinks
    {
        None,
        ForceCommandLinks
    }

    public interface ITaskDialog
    {
        string WindowTitle { get; set; }
        string MainInstruction { get; set; }
        string Content { get; set; }
        string ExpandedInformation { get; set; }
        TaskDialogCommonButtons CommonButtons { get; set; }
        TaskDialogIcon MainIcon { get; set; }
        CommandLinks CommandLinks { get; set; }

        /// <summary>
        /// Adds one button per text; Show returns the index of the one pressed.
        /// </summary>
        void CreateButtons(params string[] texts);

        /// <summary>
        /// Shows the dialog modal to owner and returns the pressed button: a CreateButtons index, or the
        /// DialogResult value of a common button (Cancel when the window is closed). This dialog has no
        /// radio buttons and no verification box, so both out values are 0 and false.
        /// </summary>
        int Show(IWin32Window owner, out int radioButtonResult, out bool verificationFlagChecked);
    }

    public class TaskDialog : ITaskDialog
    {
        private readonly List<string> _buttons = new List<string>();

        /// <summary>
        /// The native Vista dialog is not there under Mono, so emulated or not the WinForms one is shown.
        /// </summary>
        public static ITaskDialog Create(bool emulate = true)
        {
            return new TaskDialog();
        }

        public string WindowTitle { get; set; }
        public string MainInstruction { get; set; }
        public string Content { get; set; }
        public string ExpandedInformation { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public CommandLinks CommandLinks { get; set; }

        public void CreateButtons(params string[] texts)
        {
            _buttons.AddRange(texts);
        }

        public int Show(IWin32Window owner, out int radioButtonResult, out bool verificationFlagChecked)
        {
            radioButtonResult = 0;
            verificationFlagChecked = false;

            using (var form = new Form())
            {
                form.Text = string.IsNullOrEmpty(WindowTitle) ? Application.ProductName : WindowTitle;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(10);

                var result = (int)DialogResult.Cancel;
                var body = new TableLayoutPanel { AutoSize = true, ColumnCount = 2 };

                var icon = MainIcon == TaskDialogIcon.Warning ? SystemIcons.Warning
                    : MainIcon == TaskDialogIcon.Information ? SystemIcons.Information : null;
                if (icon != null)
                {
                    body.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
                }

                var texts = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
                AddText(texts, MainInstruction, new Font(form.Font.FontFamily, form.Font.Size * 1.3f, FontStyle.Bold));
                AddText(texts, Content, form.Font);
                if (!string.IsNullOrEmpty(ExpandedInformation))
                {
                    texts.Controls.Add(new TextBox { Text = ExpandedInformation, ReadOnly = true, Multiline = true,
                        ScrollBars = ScrollBars.Vertical, Width = 400, Height = 80 });
                }

                // The caller's buttons: stacked command links, or beside the common buttons.
                var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, Anchor = AnchorStyles.Right };
                for (var i = 0; i < _buttons.Count; i++)
                {
                    var index = i;
                    var button = new Button { Text = _buttons[i], AutoSize = true };
                    button.Click += (s, e) => { result = index; form.Close(); };
                    if (CommandLinks == CommandLinks.ForceCommandLinks)
                    {
                        button.TextAlign = ContentAlignment.MiddleLeft;
                        button.MinimumSize = new Size(400, 0);
                        texts.Controls.Add(button);
                    }
                    else
                    {
                        row.Controls.Add(button);
                    }
                }

                // Asked for no button at all, the dialog has OK, as Windows' task dialog has.
                AddCommon(form, row, CommonButtons == TaskDialogCommonButtons.None && _buttons.Count == 0 ? TaskDialogCommonButtons.None : TaskDialogCommonButtons.OK, DialogResult.OK, r => result = r);
                AddCommon(form, row, TaskDialogCommonButtons.Yes, DialogResult.Yes, r => result = r);
                AddCommon(form, row, TaskDialogCommonButtons.No, DialogResult.No, r => result = r);
                AddCommon(form, row, TaskDialogCommonButtons.Cancel, DialogResult.Cancel, r => result = r);

                body.Controls.Add(texts, 1, 0);
                body.Controls.Add(row, 1, 1);
                form.Controls.Add(body);

                form.ShowDialog(owner);
                return result;
            }
        }

        private static void AddText(Control parent, string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return;
            parent.Controls.Add(new Label { Text = text, Font = font, AutoSize = true, MaximumSize = new Size(400, 0) });
        }

        private void AddCommon(Form form, Control row, TaskDialogCommonButtons flag, DialogResult dialogResult, Action<int> pressed)
        {
            if ((CommonButtons & flag) != flag) return;

            var button = new Button { Text = dialogResult.ToString(), AutoSize = true };
            button.Click += (s, e) => { pressed((int)dialogResult); form.Close(); };
            row.Controls.Add(button);

            if (form.AcceptButton == null) form.AcceptButton = button;
            if (dialogResult == DialogResult.Cancel) form.CancelButton = button;
        }
    }
}
