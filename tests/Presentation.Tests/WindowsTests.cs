/*
 * Runs the shell's real message dialogs and a bound editor on a live form. Each dialog test starts
 * a timer before the blocking call. The timer polls the open forms and presses the named button
 * once the dialog appears, and the test then checks what the call returned for that button.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Windows.Core;
using Xunit;

namespace Presentation.Tests
{
    // The shell's dialogs (under Xvfb): which button gives which answer.
    public class MessagingServiceTests
    {
        // Presses the button with this text on the dialog once it is up.
        private static void PressWhenShown(string text)
        {
            // A Windows Forms timer ticks through the message loop, so it keeps polling every 50
            // ms while the dialog's own loop blocks the test.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var button = Application.OpenForms.Cast<Form>().ToList().SelectMany(Buttons).FirstOrDefault(b => b.Text == text);
                // The dialog isn't up yet, so it tries again on the next tick.
                if (button == null) return;
                // The timer is stopped before the click so it can't press a button on a later
                // dialog.
                timer.Dispose();
                button.PerformClick();
            };
            timer.Start();
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            // Walks depth-first over all nested controls, direct buttons first, because a dialog's
            // buttons may sit inside panels.
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }

        [Theory]
        [InlineData(true, "Yes", true)]
        [InlineData(true, "No", false)]
        [InlineData(false, "OK", true)]
        [InlineData(false, "Cancel", false)]
        public void AskAgreesOnYesOrOk(bool yesNo, string button, bool agreed)
        {
            PressWhenShown(button);
            Assert.Equal(agreed, new MessagingService().Ask("Title", "Delete?", "", "", yesNo));
        }

        [Theory]
        [InlineData("Reset recommendations", 1)]
        [InlineData("Cancel", 2)]
        public void ChooseGivesTheOptionsIndexAndCancelBeyondThem(string button, int choice)
        {
            PressWhenShown(button);
            // Options are numbered from 0, so "Reset recommendations" gives 1 and Cancel gives 2,
            // one past the last option.
            Assert.Equal(choice, new MessagingService().Choose("Would you like to: ", "Reset all", "Reset recommendations"));
        }
    }

    // A bound editor shows the rule error of the client's property.
    public class PropertyStateProviderTests
    {
        [Fact]
        public void EditorShowsTheSurnameRuleError()
        {
            var client = Client.New("Smith");
            using (var form = new Form())
            {
                var edit = new TextEdit();
                form.Controls.Add(edit);
                edit.DataBindings.Add("EditValue", client, "Surname");
                var provider = new PropertyStateProvider(form) { DataSource = client };
                // The form is shown so that the binding and the provider are live before the
                // surname changes.
                form.Show();

                client.Surname = "";
                // Trimmed because the editor's error text may carry whitespace around the rule's
                // message.
                Assert.Equal("Surname is required.", edit.ErrorText.Trim());

                client.Surname = "Jones";
                Assert.True(string.IsNullOrWhiteSpace(edit.ErrorText));
                provider.Dispose();
            }
        }
    }
}
