using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// The adviser's XPlan logon as the user types it in his intermediary tab (jobs 47 and 66), used by Fetch > XPlan.
    /// </summary>
    public class XPlanPasswordTests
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

        // Jobs 47 and 66: the adviser opened from the Intermediaries side bar, on its External Interfaces tab the XPlan URL
        // (the stand-in's), user name and password typed with the keys, the password box left with Tab, clicked into and
        // left again, then Save. New -> Packages -> E.R.N.I.: Fetch > XPlan logs on with what was saved and lists his
        // XPlan clients.
        [Fact]
        public void APasswordBoxEnteredAndLeftTwiceThenSavedStillLogsOnToXPlan()
        {
            // As the XPlan test in MainWindowTests: Mono's System.Web encoder given its default in xunit's domain.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            using (var xplan = EvvaRex.XPlanApiStandin.Program.Start(14380, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clients.json")))
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                MainWindowTests.SouthAfricanAdviser(program);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var list = StartTests.All((Control)container.Resolve<IntermediaryListPresenter>().View).OfType<GridControl>().Single();
                Func<string, TextEdit> box = name => StartTests.All(main).OfType<TextEdit>().Single(e => e.Name == name);
                CreateNewWorkView wizard = null;
                Func<GridView> persons = () => (GridView)MainWindowTests.Field<GridControl>(StartTests.All(wizard).OfType<PartySelectView>().Single(), "gcPersons").MainView;
                Func<IEnumerable<string>> fetched = () => Enumerable.Range(0, persons().DataRowCount).Select(i => persons().GetRow(i)).OfType<Person>()
                    .Where(p => p.ExternalSystem == "XPlan").Select(p => p.ExternalId);
                var shown = new List<string>();

                using (var user = new MainWindowTests.User(main))
                {
                    MainWindowTests.FetchFromXPlan(user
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
                        .Step("New", () => MainWindowTests.Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiNew").PerformClick()), found => wizard = found)
                        // His clients listed, or the program's message of why not.
                        .Step("fetched", () => fetched().Any() || MainWindowTests.Dialog<Form>() != wizard, () =>
                        {
                            shown.AddRange(fetched().OrderBy(n => n));
                            var message = MainWindowTests.Dialog<Form>();
                            if (message != wizard)
                            {
                                shown.Add(string.Join(" / ", StartTests.All(message).Select(c => c.Text).Where(t => t != "")));
                                message.Close();
                            }
                        })
                        .Step("Cancel", () => MainWindowTests.Dialog<Form>() == wizard, () => MainWindowTests.Press(wizard, "Cancel"))
                        .Step("Exit", () => MainWindowTests.Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "2001", "2002", "2003" }, shown);
            }
        }
    }
}
