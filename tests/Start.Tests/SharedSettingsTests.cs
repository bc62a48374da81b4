using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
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
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings");
            return section.Settings.Get(name).Value.ValueXml.InnerText;
        }

        // Answers the first modal dialog with the action, after the tick returns, as a user would; once the program hangs
        // (GiveUp) it closes every one, so that a wrong turn fails the test instead of waiting.
        private static Timer Answer(Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            var giveUp = new GiveUp();
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                if (giveUp.Due) { dialog.Close(); return; }
                if (action == null) return;
                var answer = action;
                action = null;
                dialog.BeginInvoke((Action)(() => answer(dialog)));
            };
            timer.Start();
            return timer;
        }

        private static void Ok(Form dialog)
        {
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
                    using (AnswerLogon(first, UserModes._2))
                        Ribbon(container, "bbiLogOff").PerformClick();

                    // The user opens the Switch Intermediary list of the ribbon's page and picks the other adviser.
                    ((Form)container.Resolve<IMainView>()).Show();
                    var ribbon = container.Resolve<RibbonControl>("Controls.Ribbon");
                    ribbon.SelectedPage = ribbon.VisiblePages.Single(p => p.Groups.Cast<RibbonPageGroup>().Any(g => g.ItemLinks.Cast<BarItemLink>().Any(l => l.Item.Name == "bliSwitchIntermediary")));
                    var list = All(ribbon).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>()).Single(i => i.Text == "Switch Intermediary");
                    Assert.True(list.Enabled);
                    list.ShowDropDown();
                    list.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == second.ToString()).PerformClick();

                    Assert.Equal(second.Id, container.Resolve<IUIContext>().GetContext<Intermediary>().Id);
                }
                finally
                {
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

                using (Answer(options => { var check = Find<CheckEdit>(options, "chAutoSubmit"); saved = check.Checked = !check.Checked; Ok(options); }))
                    Ribbon(container, "bbiOptions").PerformClick();
                using (Answer(options => { var check = Find<CheckEdit>(options, "chAutoSubmit"); reopened = check.Checked; check.Checked = !check.Checked; Ok(options); }))
                    Ribbon(container, "bbiOptions").PerformClick();

                Assert.NotNull(saved);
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
                    listed = All(options).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[0].Text, i.SubItems[1].Text }).ToArray();
                    options.Close();
                }))
                    Ribbon(container, "bbiOptions").PerformClick();

                Assert.Contains(listed, c => c[0] == "EvvaRex.SalesGear.Presentation.Main.dll");
                Assert.Contains(new[] { "UserData.mdf", "201601121655" }, listed);
            }
        }

        [Fact]
        public void MySubmissionsIsShownForTheProgramsSubmitMethod()
        {
            using (var program = new ProgramContainer(14396))
                Assert.Equal(BarItemVisibility.Always, Ribbon(program.Container, "bbiSubmissions").Visibility);
        }

        [Fact]
        public void CodesAreDownloadedFromTheUrlOfTheProgramsSettings()
        {
            var site = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(site);
            var server = EvvaRex.CodesServerStandin.Program.Start(new Uri(ProgramSetting("CodesUrl")).Port, site);
            try
            {
                using (var program = new ProgramContainer(14396))
                {
                    var helper = (CodeHelper)program.Container.Resolve<ICodeHelper>();
                    foreach (var code in helper.Codes)
                        code.StartDate = DateTime.Today;
                    helper.Save(Path.Combine(site, "codes.omqc"), DateTime.Today);

                    var response = program.Container.Resolve<UpdateCodesFromInternetCommand>().Execute();

                    Assert.True(response.State == Status.Ok, response.Messages + " " + response.LongMessages);
                }
            }
            finally
            {
                server.Stop();
                Directory.Delete(site, true);
            }
        }

        [Fact]
        public void ACodesFileOnTheCommandLineIsAppliedInTheCLocale()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".omqc");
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
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }
    }
}
