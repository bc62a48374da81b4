using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// The adviser's XPlan logon as the user types it in his intermediary tab (job 47), which Fetch > XPlan logs on with (job 66).
    /// </summary>
    public class IntermediaryPasswordTests
    {
        // The left button pressed and let go over the middle of the editor's text, as the mouse's messages reach it.
        private static void Click(TextEdit box)
        {
            var text = box.Controls.OfType<TextBox>().Single();
            var middle = text.Height / 2 << 16 | text.Width / 2;
            Post(text, 0x0201, 1, middle);
            Post(text, 0x0202, 0, middle);
        }

        // Mono's XplatUI.PostMessage, as the window system queues a message.
        private static void Post(Control control, int message, int wParam, int lParam)
        {
            var xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            xplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)wParam, (IntPtr)lParam });
        }

        // The adviser opened from the Intermediaries side bar, on its External Interfaces tab the XPlan URL (the
        // stand-in's), user name and password typed with the keys, the password box left with Tab, clicked into and left
        // again, then Save, Exit. Started again, the stored password is the one typed, as Fetch > XPlan logs on with it.
        [Fact]
        public void APasswordBoxEnteredAndLeftTwiceThenSavedKeepsThePasswordTyped()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                MainWindowTests.SouthAfricanAdviser(program);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var list = StartTests.All((Control)container.Resolve<IntermediaryListPresenter>().View).OfType<GridControl>().Single();
                Func<string, TextEdit> box = name => StartTests.All(main).OfType<TextEdit>().Single(e => e.Name == name);

                using (var user = new MainWindowTests.User(main))
                {
                    user
                        .Step("Intermediaries", () => main.Visible, () => StartTests.Ribbon(container, "bbiIntermediaries").PerformClick())
                        .Step("the adviser", () => WhatTheUserSeesTests.Usable(list), () =>
                        {
                            ((GridView)list.MainView).FocusedRowHandle = 0;
                            MainWindowTests.Raise(StartTests.All(list).OfType<DataGridView>().Single(), "OnClick", EventArgs.Empty);
                        })
                        .Step("External Interfaces", () => StartTests.ActiveTab(container) is IntermediaryPresenter && MainWindowTests.Tab(main, "External Interfaces") != null,
                            () => MainWindowTests.Tab(main, "External Interfaces").Item1.SelectedTabPage = MainWindowTests.Tab(main, "External Interfaces").Item2)
                        // The URL box clicked, the URL, user name and password typed, each box left with Tab; the password box
                        // clicked and left with Tab again, then Save.
                        .Step("the XPlan logon", () => WhatTheUserSeesTests.Usable(box("edtXPlanPwd")), () => Click(box("edtXPlanURL")))
                        .Step("the URL", () => box("edtXPlanURL").ContainsFocus, () => ContactDetailsTests.Press(main, "http://127.0.0.1:14380/", Keys.Tab))
                        .Step("the user name", () => box("edtXPlanUser").ContainsFocus, () => ContactDetailsTests.Press(main, "adviser", Keys.Tab))
                        .Step("the password", () => box("edtXPlanPwd").ContainsFocus, () => ContactDetailsTests.Press(main, "secret", Keys.Tab))
                        .Step("the password again", () => !box("edtXPlanPwd").ContainsFocus, () => Click(box("edtXPlanPwd")))
                        .Step("left again", () => box("edtXPlanPwd").ContainsFocus, () => ContactDetailsTests.Press(main, Keys.Tab))
                        .Step("Save", () => !box("edtXPlanPwd").ContainsFocus, () => StartTests.Ribbon(container, "bbiSave").PerformClick())
                        .Step("Exit", () => MainWindowTests.Dialog<Form>() == main && !StartTests.Ribbon(container, "bbiSave").Enabled,
                            () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                using (var again = program.Restart())
                {
                    var stored = again.Container.Resolve<IIntermediaryService>().GetByCode("005120");
                    Assert.Equal("http://127.0.0.1:14380/ adviser secret", stored.XPlanURL + " " + stored.XPlanUserName + " " + EvvaRex.SalesGear.Core.Utils.Security.DecryptString(stored.XPlanPwd));
                }
            }
        }
    }
}
