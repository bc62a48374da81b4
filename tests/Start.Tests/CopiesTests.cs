using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// Copies of work holding Greenlight contracts, made in the shown main window: Save As New Item, Save As File and Load
    /// from disc, E-mail.
    /// </summary>
    public class CopiesTests
    {
        // The editor in view, no dialog over it.
        private static EditorPresenter InView(IUnityContainer container)
        {
            return StartTests.Modal() == null ? StartTests.ActiveTab(container) as EditorPresenter : null;
        }

        // E-Mail from the application menu the ribbon's application button opens: the work is saved and mailed to the mail
        // stand-in's folder; what the mail holds is noted, and the saved message closed.
        private static MainWindowTests.User Mail(MainWindowTests.User user, IUnityContainer container, List<string> seen)
        {
            var mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.OpenExeConfiguration(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SendMail.exe")).AppSettings.Settings["MailFolder"].Value);
            Directory.CreateDirectory(mail);
            var mailed = Directory.GetDirectories(mail);
            var ribbon = container.Resolve<RibbonControl>("Controls.Ribbon");
            // The menu's E-Mail as the open menu shows it.
            Func<ToolStripItem> email = () => MainWindowTests.Field<List<ToolStripItem>>(StartTests.Ribbon(container, "bbiEmail"), "_shown").SingleOrDefault(i =>
                i.Owner is ContextMenuStrip && WhatTheUserSeesTests.Usable(i.Owner) && i.Visible && i.Enabled && i.Owner.ClientRectangle.Contains(i.Bounds));
            return user
                .Step("the application menu", () => InView(container) != null, () =>
                {
                    var button = StartTests.All(ribbon).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == ribbon.ApplicationCaption);
                    Assert.True(WhatTheUserSeesTests.Usable(button.Owner) && button.Visible && button.Enabled && button.Owner.ClientRectangle.Contains(button.Bounds));
                    button.PerformClick();
                })
                .Step("E-Mail", () => email() != null, () => email().PerformClick())
                .Step("mailed", () => Directory.GetDirectories(mail).Except(mailed).Any() && StartTests.Modal() != null, () =>
                {
                    seen.AddRange(Directory.GetFiles(Directory.GetDirectories(mail).Except(mailed).Single()).Select(Path.GetFileName).OrderBy(f => f));
                    MainWindowTests.Press(StartTests.Modal(), "OK");
                });
        }

        // With the work in view again, the ribbon's Load takes the file: the item loaded opens in view (noted); Exit, and No
        // to saving each open editor.
        private static MainWindowTests.User LoadBack(MainWindowTests.User user, IUnityContainer container, Func<EditorPresenter> work, string path,
            Func<EditorPresenter, IEnumerable<string>> shows, List<string> seen)
        {
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            return user
                .Step("Load", () => InView(container) == work(), () => StartTests.Ribbon(container, "bbiLoadDisc").PerformClick())
                .Step("the file", () => StartTests.Modal() != null, () => StartTests.ChooseFile(StartTests.Modal(), path, "Open"))
                .Step("loaded", () => InView(container) != null && InView(container) != work() && shows(InView(container)) != null, () =>
                {
                    seen.AddRange(shows(InView(container)));
                    StartTests.Ribbon(container, "bbiExit").PerformClick();
                })
                .Step("No", () => StartTests.Modal() != null, () => MainWindowTests.Press(StartTests.Modal(), "No"))
                .Step("ended", () => StartTests.Modal() != null || main.IsDisposed, () => { if (StartTests.Modal() != null) MainWindowTests.Press(StartTests.Modal(), "No"); });
        }

        // Jobs 24-26 and 37: the Greenlight quote of two lives, calculated in the engine's session, is e-mailed from the
        // application menu, attached under the name the engine gave it (its client's); saved as a new item and as a file as
        // the engine asks the host (its session offers no Save As), its copy shows the lives, covers and commission choice,
        // and so does the file loaded back.
        [Fact]
        public void AGreenlightQuoteWithTwoLivesIsMailedCopiedSavedAsAFileAndLoadedBack()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = MainWindowTests.NewClient(container, "Maria", "Shikongo");
                var spouse = MainWindowTests.NewClient(container, "Selma", "Haufiku");
                MainWindowTests.SouthAfricanAdviser(program);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var host = (IFrontOfficeHost)container.Resolve<HostInterop>();
                Func<EditorPresenter, IWorkItemInterop> engines = editor => ((WorkServiceInterop)host.WorkService).FindOrWrap(editor.Subject.WorkItem);
                EditorPresenter work = null;
                var seen = new List<string>();
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                // The commission choice on the contract's pane; the lives and covers of the quote.
                Func<EditorPresenter, IEnumerable<string>> shows = editor => MainWindowTests.Ticks(main, "chkFiveYears") == null ? null
                    : new[] { MainWindowTests.Ticks(main, "chkAsAndWhen").Checked + " " + MainWindowTests.Ticks(main, "chkFiveYears").Checked }
                        .Concat(MainWindowTests.Covers(editor.Subject.WorkItem.Contracts)).ToList();
                try
                {
                    using (var user = new MainWindowTests.User(main))
                    {
                        MainWindowTests.GreenlightQuote(user, container, client, spouse, new List<string>());
                        Mail(user, container, seen)
                            .Step("Save As New Item", () => (work = InView(container)) != null, () => host.WorkService.SaveNewWork(engines(work)))
                            .Step("copy saved", () => StartTests.Modal() != null, () => MainWindowTests.Press(StartTests.Modal(), "OK"))
                            .Step("the copy", () => InView(container) != null && InView(container) != work && shows(InView(container)) != null, () =>
                            {
                                seen.AddRange(shows(InView(container)));
                                host.WorkService.SaveToDisc(engines(InView(container)), path);
                            })
                            .Step("Complete", () => InView(container) != work && File.Exists(path), () => StartTests.Ribbon(container, "bbiComplete").PerformClick());
                        LoadBack(user, container, () => work, path, shows, seen);
                        user.Run();

                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
                var covers = new[] { "True True", "Greenlight asAndWhenCommission: Shikongo, Mrs M Life Cover - 1 1000000",
                    "Greenlight asAndWhenCommission: Haufiku, Mrs S Disability Cover - 1 500000" };
                Assert.Equal(new[] { "message.txt", "Shikongo, Mrs M.fo" }.Concat(covers).Concat(covers), seen);
            }
        }

        // Jobs 24-26 and 35: the business risk advice, after Recommend, saved as a new item from the ribbon: its copy shows the
        // recommended contracts' lives, covers and commission choice; the copy saved as a file and e-mailed, closed, and the
        // file loaded back shows them too.
        [Fact]
        public void ABusinessRiskAdviceAfterRecommendIsCopiedSavedAsAFileMailedAndLoadedBack()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                MainWindowTests.SouthAfricanAdviser(program);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                EditorPresenter work = null, copy = null;
                var seen = new List<string>();
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                Func<EditorPresenter, IEnumerable<string>> shows = editor => MainWindowTests.Covers(editor.Subject.WorkItem.ProposedContracts).ToList();
                try
                {
                    using (var user = new MainWindowTests.User(main))
                    {
                        MainWindowTests.BusinessAdvice(user, container, new List<string>())
                            .Step("Save As New Item", () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.RiskAdvice.NeedRiskContractView>().Any(v => v.Visible)
                                && (work = InView(container)) != null, () => StartTests.Ribbon(container, "bbiSaveNewItem").PerformClick())
                            .Step("saved", () => StartTests.Modal() != null, () =>
                            {
                                seen.Add(string.Join(" / ", StartTests.All(StartTests.Modal()).OfType<System.Windows.Forms.Label>().Select(l => l.Text)));
                                MainWindowTests.Press(StartTests.Modal(), "OK");
                            })
                            .Step("the copy", () => (copy = InView(container)) != null && copy != work, () =>
                            {
                                seen.AddRange(shows(copy));
                                StartTests.Ribbon(container, "bbiSaveAsFile").PerformClick();
                            })
                            .Step("its name", () => StartTests.Modal() != null, () => StartTests.ChooseFile(StartTests.Modal(), path, "Save"))
                            .Step("saved: OK", () => StartTests.Modal() != null && File.Exists(path), () => MainWindowTests.Press(StartTests.Modal(), "OK"));
                        Mail(user, container, seen)
                            .Step("Close", () => InView(container) == copy, () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                            .Step("Save Changes? No", () => StartTests.Modal() != null, () => MainWindowTests.Press(StartTests.Modal(), "No"));
                        LoadBack(user, container, () => work, path, shows, seen);
                        user.Run();

                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
                var covers = new[] { "Greenlight upfrontCommission: Venter, Mrs A Life Cover - 1 1500000", "Greenlight upfrontCommission: Venter, Mrs B Life Cover - 1 1000000" };
                Assert.Equal(new[] { "The work item was saved." }.Concat(covers).Concat(new[] { "message.txt", "Venter Holdings.fo" }).Concat(covers), seen);
            }
        }
    }
}
