/*
 * Runs the jobs that rest on shared settings end to end in the program's real container: switching
 * advisers in mode _2, keeping an option, listing components in About, showing My Submissions, and
 * loading codes from a server, a file and the command line. Modal dialogs are answered by a UI
 * timer that finds the top modal form and acts on it after its tick, because ShowDialog blocks the
 * test until the dialog closes. The code tests build a codes file from the program's own codes,
 * each stamped with today's start date, and clean up their files and server in finally blocks.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Start.Tests
{
    /// <summary>
    /// The jobs that rest on the settings the parts share (the group EvvaRex.SalesGear.Windows.Main.Properties.Settings),
    /// on the codes file's dates and on the version row About reads.
    /// </summary>
    public partial class StartTests
    {
        // The program's setting of the group, as the test host's config holds it.
        private static string ProgramSetting(string name)
        {
            // Reads the section from the test host's config, so the test uses the same value the
            // program does; the result is the text of the setting's value element.
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings");
            return section.Settings.Get(name).Value.ValueXml.InnerText;
        }

        // Answers the first modal dialog with the action, after the tick returns, as a user would; once the program hangs
        // (GiveUp) it closes every one, so that a wrong turn fails the test instead of waiting.
        private static Timer Answer(Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's own message loop
            // keeps it ticking while the click that opened the dialog is still blocked.
            var timer = new Timer { Interval = 50 };
            var giveUp = new GiveUp();
            timer.Tick += (s, e) =>
            {
                // The last open modal form is the topmost one; with none open, the tick does
                // nothing.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                // Once GiveUp is due, the top modal dialog is closed on every tick, so a hung flow
                // unwinds.
                if (giveUp.Due) { dialog.Close(); return; }
                if (action == null) return;
                var answer = action;
                // Cleared before it runs, so only the first dialog gets the action; later dialogs
                // stay open until GiveUp is due.
                action = null;
                // Posted rather than called, so the answer runs after the tick returns, as a
                // user's input does, and it may itself open or close dialogs.
                dialog.BeginInvoke((Action)(() => answer(dialog)));
            };
            timer.Start();
            return timer;
        }

        private static void Ok(Form dialog)
        {
            // Single throws unless exactly one button in the dialog reads OK.
            All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void SpecialRequestModeChosenAtLogOnEnablesTheSwitchListWhichLogsOnTheOtherAdviser()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var first = NewAdviser(container, "5120", "Nghipandulwa");
                var second = NewAdviser(container, "5121", "Amukoto");
                Assert.True(program.Main.Login(first));
                try
                {
                    // Logging off brings up the log-on dialog, which the timer answers with the
                    // same adviser in mode _2; leaving the using disposes the timer.
                    using (AnswerLogon(first, UserModes._2))
                        Ribbon(container, "bbiLogOff").PerformClick();

                    // The user opens the Switch Intermediary list of the ribbon's page and picks the other adviser.
                    ((Form)container.Resolve<IMainView>()).Show();
                    // Selects the ribbon page that holds the item and opens its drop-down list;
                    // OpenRibbonList asserts that the list is enabled.
                    var list = OpenRibbonList(container, "bliSwitchIntermediary", "Switch Intermediary");
                    // The other adviser is picked by the text it shows in the list.
                    list.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == second.ToString()).PerformClick();

                    Assert.Equal(second.Id, container.Resolve<IUIContext>().GetContext<Intermediary>().Id);
                }
                finally
                {
                    // Logs off again into mode _1 and hides the window even when an assert failed,
                    // so neither mode _2 nor the shown window is left behind.
                    using (AnswerLogon(first, UserModes._1))
                        Ribbon(container, "bbiLogOff").PerformClick();
                    ((Form)container.Resolve<IMainView>()).Hide();
                }
            }
        }

        [Fact]
        public void AnOptionSavedWithOkIsThereWhenTheOptionsOpenAgain()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));
                bool? saved = null, reopened = null;

                // The first opening flips Auto Submit and saves it with OK; saved holds the value
                // written.
                using (Answer(options => { var check = Find<CheckEdit>(options, "chAutoSubmit"); saved = check.Checked = !check.Checked; Ok(options); }))
                    Ribbon(container, "bbiOptions").PerformClick();
                // The second opening reads the value, then flips it back, so the setting ends as
                // it began.
                using (Answer(options => { var check = Find<CheckEdit>(options, "chAutoSubmit"); reopened = check.Checked; check.Checked = !check.Checked; Ok(options); }))
                    Ribbon(container, "bbiOptions").PerformClick();

                // Null here would mean that the options dialog was never answered.
                Assert.NotNull(saved);
                // Equal only when the value saved by the first OK survived closing and reopening
                // the options.
                Assert.Equal(saved, reopened);
            }
        }

        [Fact]
        public void AboutListsTheComponentsAndTheDatabaseVersionTheUpgradeWrote()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));
                string[][] listed = null;

                using (Answer(options =>
                {
                    var tabs = All(options).OfType<TabControl>().Single();
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "About");
                    // Each row is taken as its first two columns, such as a component's file name
                    // and the value shown beside it.
                    listed = All(options).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[0].Text, i.SubItems[1].Text }).ToArray();
                    // Closed without OK, so nothing in the options is saved.
                    options.Close();
                }))
                    Ribbon(container, "bbiOptions").PerformClick();

                Assert.Contains(listed, c => c[0] == "EvvaRex.SalesGear.Presentation.Main.dll");
                // The database row must match this name and value pair exactly.
                Assert.Contains(new[] { "UserData.mdf", "201601121655" }, listed);
            }
        }

        [Fact]
        public void MySubmissionsIsShownForTheProgramsSubmitMethod()
        {
            // Visibility is read straight after start-up, with no adviser logged on.
            using (var program = new ProgramContainer(14396))
                Assert.Equal(BarItemVisibility.Always, Ribbon(program.Container, "bbiSubmissions").Visibility);
        }

        [Fact]
        public void CodesAreDownloadedFromTheUrlOfTheProgramsSettings()
        {
            // A unique folder under the temp path acts as the site that the server serves.
            var site = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(site);
            // The server listens on the port of the program's CodesUrl setting, so the download
            // command reaches it with no setting changed.
            var server = EvvaRex.CodesServerStandin.Program.Start(new Uri(ProgramSetting("CodesUrl")).Port, site);
            try
            {
                using (var program = new ProgramContainer(14396))
                {
                    var helper = (CodeHelper)program.Container.Resolve<ICodeHelper>();
                    // The file holds the program's own codes with today's start date, saved under
                    // the file name this folder serves.
                    foreach (var code in helper.Codes)
                        code.StartDate = DateTime.Today;
                    helper.Save(Path.Combine(site, "codes.omqc"), DateTime.Today);

                    var response = program.Container.Resolve<UpdateCodesFromInternetCommand>().Execute();

                    // On failure, the assert message shows both kinds of message from the
                    // response.
                    Assert.True(response.State == Status.Ok, response.Messages + " " + response.LongMessages);
                }
            }
            finally
            {
                // Stops the server and removes the folder with its contents even when the test
                // failed.
                server.Stop();
                Directory.Delete(site, true);
            }
        }

        [Fact]
        public void CodesImportedFromAFileAreAllThereWhenTheProgramStartsAgain()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".omqc");
            string[] imported;
            try
            {
                using (var program = new ProgramContainer(14396))
                {
                    var container = program.Container;
                    Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));
                    var helper = (CodeHelper)container.Resolve<ICodeHelper>();
                    foreach (var code in helper.Codes)
                        code.StartDate = DateTime.Today;
                    helper.Save(path, DateTime.Today);
                    // The code strings expected after the restart, read before they are cleared
                    // below.
                    imported = helper.Codes.Select(c => c.CodeString).ToArray();
                    // What an earlier session left: no codes.
                    foreach (var code in helper.Codes)
                        code.CodeString = null;
                    var main = (Form)container.Resolve<IMainView>();
                    var message = "";

                    using (var user = new MainWindowTests.User(main))
                    {
                        // Each step waits for its condition and then acts. A file chooser is
                        // recognised as a modal that isn't the options dialog, and the
                        // confirmation as a modal with a label mentioning Codes.
                        user
                            .Step("Options", () => main.Visible, () => Ribbon(container, "bbiOptions").PerformClick())
                            .Step("Codes: File", () => Modal() != null && All(Modal()).OfType<EvvaRex.SalesGear.Windows.Options.CodesPage>().Any(), () =>
                            {
                                // The Codes page is reached through its tab, and its File item
                                // opens the file chooser.
                                var tabs = All(Modal()).OfType<TabControl>().Single();
                                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Codes");
                                MainWindowTests.Field<BarItem>(All(Modal()).OfType<EvvaRex.SalesGear.Windows.Options.CodesPage>().Single(), "bbiFile").PerformClick();
                            })
                            .Step("the file", () => Modal() != null && !(Modal() is EvvaRex.SalesGear.Windows.Options.OptionsView), () => ChooseFile(Modal(), path, "Open"))
                            .Step("updated: OK", () => Modal() != null && All(Modal()).OfType<Label>().Any(l => l.Text.Contains("Codes")), () =>
                            {
                                message = All(Modal()).OfType<Label>().First(l => l.Text.Contains("Codes")).Text;
                                Press(Modal(), "OK");
                            })
                            .Step("Options: OK", () => Modal() is EvvaRex.SalesGear.Windows.Options.OptionsView, () => Ok(Modal()))
                            .Step("Exit", () => Modal() == null, () => Ribbon(container, "bbiExit").PerformClick());
                        // The steps run in order: Options, Codes and File, the chosen file, the
                        // confirmation, OK on the options, then Exit once no modal form is left.
                        user.Run();

                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                    // The confirmation must read exactly this text.
                    Assert.Equal("Codes updated successfully.", message);
                }

                // The program started again on the same home.
                using (var program = new ProgramContainer(14396))
                    Assert.Equal(imported, ((CodeHelper)program.Container.Resolve<ICodeHelper>()).Codes.Select(c => c.CodeString));
            }
            finally
            {
                // The codes file is removed even when an assert failed.
                File.Delete(path);
            }
        }

        [Fact]
        public void ACodesFileOnTheCommandLineIsAppliedInTheCLocale()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".omqc");
            // The whole run uses the invariant culture, and finally restores the thread's own
            // culture for later tests.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using (var program = new ProgramContainer(14396))
                {
                    var helper = (CodeHelper)program.Container.Resolve<ICodeHelper>();
                    foreach (var code in helper.Codes)
                        code.StartDate = DateTime.Today;
                    helper.Save(path, DateTime.Today);

                    // What MainPresenter.ProcessCommandLine does with the program's arguments before log-on.
                    Assert.Contains(Processed.Handled, program.Container.ResolveAll<ICommandLine>().Select(c => c.Process(true, new[] { path })).ToList());
                }
            }
            finally
            {
                // Restores the culture before deleting the file, so a failed delete can't leave
                // the thread in the invariant culture.
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }
    }
}
