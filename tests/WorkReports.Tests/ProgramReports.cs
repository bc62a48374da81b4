using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.FundsUtility;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Shared;
using Start.Tests;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    /// <summary>
    /// The program's container (Start.Tests' ProgramContainer) on the program's own reference data, on a SQL Server
    /// stand-in of a free port, with a Namibian adviser logged on and his saved unit trust quote for a client (or an
    /// adviser of the territory and a quote of the category given, of its products named, comma-separated).
    /// </summary>
    public sealed class ProgramQuote : IDisposable
    {
        /// <summary>
        /// The calculators keep one connection for the process (CalcDatabase.Instance): it is opened here on the
        /// calculation database the other tests of this project use (WorkItemFixture's, the same reference data),
        /// which stays up for the whole run.
        /// </summary>
        static ProgramQuote()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WorkItemFixture).TypeHandle);
            Assert.NotNull(CalcDatabase.Instance);
        }

        public readonly ProgramContainer Program = new ProgramContainer(0);
        public readonly WorkItem Quote;

        public ProgramQuote(decimal payment)
            : this(payment, "UT_QUOTE_NAM", Territories.id_Namibia, null)
        {
        }

        public ProgramQuote(decimal payment, string categoryId, string territory, string product)
        {
            try
            {
                var intermediaries = Container.Resolve<IIntermediaryService>();
                var parties = Container.Resolve<IPartyService>();
                var adviser = intermediaries.NewIntermediary();
                adviser.Code = "5120";
                adviser.Person = parties.New<Person>();
                adviser.Person.Surname = "Nghipandulwa";
                adviser.SalesOffice = intermediaries.NewSalesOffice();
                adviser.SalesOffice.Territory = Territories.Items[territory];
                adviser.SalesOffice.Channel = Channels.BD;
                intermediaries.SaveChanges(adviser);
                Assert.True(Program.Main.Login(adviser));
                var client = parties.New<Person>();
                client.Title = EvvaRex.SalesGear.Domain.Party.Info.Titles.Mrs;
                client.FirstNames = "Maria";
                client.Gender = EvvaRex.SalesGear.Core.Types.Genders.Female;
                client.Surname = "Shikongo";
                client.DateOfBirth = new DateTime(1975, 6, 1);
                parties.SaveChanges(client);

                var category = CategoryInfos.Items[categoryId];
                var builder = new WorkItemBuilder(category, Container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), adviser, Container);
                foreach (var name in (product ?? "").Split(','))
                    builder.AddItem(builder.AvailableItems.First(i => product == null || i.Description == name));
                builder.AddParty(client);
                Quote = (WorkItem)builder.Create(null);
                Quote.Description = "Unit trust quote";
                foreach (var contract in Quote.Contracts)
                {
                    // What the user fills in on the lump sum: the amount and its two funds (60% balanced, 40% money
                    // market); it phases in as the agreement offers.
                    var lumpSum = contract.Products.Single().Agreements.Single(a => a.Included);
                    lumpSum.Payment = payment;
                    lumpSum.SelectFund(lumpSum.Info.AllowedFunds.Single(f => f.ContractGroupFundInfo.Id == 101), 60);
                    lumpSum.SelectFund(lumpSum.Info.AllowedFunds.Single(f => f.ContractGroupFundInfo.Id == 102), 40);
                    // A product not included by default is ticked on its pane.
                    contract.Products.Single().Included = true;
                    contract.AddRole(EvvaRex.SalesGear.Domain.Work.Roles.Info.RoleType.CP, client);
                }
                Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new SaveWorkCommand(Quote), Container).State);
                Quote.Close();
            }
            catch
            {
                Program.Dispose();
                throw;
            }
        }

        public IUnityContainer Container
        {
            get { return Program.Container; }
        }

        public Agreement LumpSum
        {
            get { return Quote.Contracts.Single().Products.Single().Agreements.Single(a => a.Included); }
        }

        public IPresenter ActiveTab
        {
            get { return Container.Resolve<IApplicationController>().TabController.ActivePresenter; }
        }

        /// <summary>
        /// Clicks the main window's ribbon item of that name, as the user does.
        /// </summary>
        public void Click(string name)
        {
            Item(name).PerformClick();
        }

        public BarItem Item(string name)
        {
            return Container.Resolve<RibbonControl>("Controls.Ribbon").Items[name];
        }

        /// <summary>
        /// The user's steps in the main window as the start shows it (Start.Tests' MainWindowTests.User: its message loop,
        /// behind the expiry check), after the quote is opened in its editor; then the window is closed. Each step waits
        /// until the one before has returned (its dialogs answered), as the user does. A step that fails or waits in
        /// vain, or an exception that reaches the loop, fails the test.
        /// </summary>
        public void Shown(params (string Name, Func<bool> Ready, Action Act)[] steps)
        {
            var main = (Form)Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            bool acting = false;
            using (var user = new MainWindowTests.User(main))
            {
                user.Step("the editor", () => main.Visible, () => Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new LoadWorkCommand(Quote.Id), Container).State));
                foreach (var step in steps)
                    user.Step(step.Name, () => !acting && step.Ready(), () =>
                    {
                        acting = true;
                        try { step.Act(); }
                        finally { acting = false; }
                    });
                user.Step("close", () => !acting, main.Dispose);
                user.Run();
                Assert.True(user.Failure == null, user.Failure);
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The user's side of the next modal dialog of type T: the action runs once it is shown. Any other dialog
        /// is closed and noted, and once the program hangs (GiveUp) every one, so that a wrong turn fails the test instead of waiting.
        /// </summary>
        public static Timer Answer<T>(Action<T> action, List<string> others) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            var giveUp = new Start.Tests.GiveUp();
            Form answered = null;
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null)
                    return;
                if (dialog == answered && !giveUp.Due)
                    return;
                if (dialog is T && action != null && !giveUp.Due)
                {
                    var answer = action;
                    action = null;
                    answered = dialog;
                    // Answered after the tick returns, as a user's click comes from the message loop.
                    dialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            answer((T)dialog);
                        }
                        catch (Exception exception)
                        {
                            others.Add(exception.ToString());
                            dialog.Close();
                        }
                    }));
                    return;
                }
                others.Add(dialog.GetType().Name + ": " + dialog.Text + " " + string.Join(" / ", All(dialog).Select(c => c.GetType().Name + " " + c.Text).Where(t => t != "")));
                dialog.Close();
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            Program.Dispose();
        }
    }

    public class ProgramReportTests
    {
        private static decimal Figure(string text, string label)
        {
            var figure = Regex.Match(text, Regex.Escape(label) + @":\s*([-0-9\s\u00a0,.]+)").Groups[1].Value;
            return decimal.Parse(Regex.Replace(figure, @"[^0-9.-]", ""), CultureInfo.InvariantCulture);
        }

        private static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // Jobs 49 and 51: a saved Namibian Galaxy quote, opened in the editor of the shown main window; its report list
        // previews F Cash in a tab (no exception reaches the loop) that reads its fees and splits as percentages and its date
        // without a time, whose ribbon moves to the next page and zooms; saved
        // as PDF, its first page (rendered) is filled across the page with the quote's own figures (the client's name, the
        // gross amount, the fees and the nett amount); e-mailed, the mail program gets the PDF.
        [Fact]
        public void EditorReportIsPreviewedPagedZoomedSavedAsPdfAndEMailed()
        {
            using (var program = new ProgramQuote(50000, "GLX_NAM", Territories.id_Namibia, null))
            {
                var others = new List<string>();
                RtfPreviewPresenter preview = null;
                program.Shown(
                    ("Reports", () => program.ActiveTab is EditorPresenter && program.Item("bbiReports").Enabled, () =>
                    {
                        using (ProgramQuote.Answer<ReportListView>(list =>
                        {
                            // The user ticks F Cash (the list's own pre-tick is lost under Mono's binding).
                            var box = ProgramQuote.All(list).OfType<CheckedListBox>().Single();
                            box.SetItemChecked(box.Items.Cast<IReport>().ToList().FindIndex(r => r.Description == "F Cash"), true);
                            ProgramQuote.All(list).OfType<Button>().Single(b => b.Name == "btnPreview").PerformClick();
                        }, others))
                            program.Click("bbiReports");
                        Assert.True(others.Count == 0, string.Join(Environment.NewLine, others));
                    }),
                    // The preview in view, its text shown.
                    ("the preview", () => (preview = program.ActiveTab as RtfPreviewPresenter) != null && ProgramQuote.All((Control)preview.View).OfType<RichTextBox>().Single().Visible, () =>
                    {
                        Assert.Equal("Report - F Cash", preview.Text);
                        // What the user reads: the fees and the funds' splits (60/40) as percentages, the date without a time.
                        string shown = ProgramQuote.All((Control)preview.View).OfType<RichTextBox>().Single().Text;
                        Assert.Contains("Upfront admin fee perc sp: 1.00%\n", shown);
                        Assert.Contains("Upfront remuneration perc sp: 3.00%\n", shown);
                        Assert.Contains("Fund alloc perc sp: 60.00%\n", shown);
                        Assert.Contains("Fund alloc perc sp: 40.00%\n", shown);
                        Assert.Contains("Transaction date sp: " + program.LumpSum.DateOfEntry.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\n", shown);
                        var view = (RtfPreview)preview.View;
                        Assert.Equal(0, view.CurrentPage);
                        Assert.True(view.PageCount > 1);

                        program.Click("bbiNextPage");
                        Assert.Equal(1, view.CurrentPage);
                        Assert.True(program.Item("bbiPreviousPage").Enabled);
                        ((BarEditItem)program.Item("beiZoom")).EditValue = 150;
                        Assert.Equal(1.5f, ProgramQuote.All(view).OfType<RichTextBox>().Single().ZoomFactor);

                        string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
                        using (ProgramQuote.Answer<Form>(save =>
                        {
                            // Mono's file dialog: the places' Personal first (the folder it starts in may not exist here).
                            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ProgramQuote.All(save).Single(c => c.Text == "Personal" && c.Visible), new object[] { EventArgs.Empty });
                            ProgramQuote.All(save).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pdf;
                            ProgramQuote.All(save).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                        }, others))
                            program.Click("bbiSavePreview");
                        // The PDF writer's licence and evaluation messages, answered with their one button, OK.
                        Assert.All(others, message => Assert.Matches("^MessageBoxForm: (Evaluation Message)? Button OK$", message));
                        try
                        {
                            var contract = program.Quote.Contracts.Single();
                            var product = contract.Products.Single();
                            decimal fee = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(program.Quote.PrimaryIntermediary, contract, product);
                            string text = Run("pdftotext", "-layout \"" + pdf + "\" -");
                            Assert.Contains("Member name: Mrs M Shikongo", text);
                            Assert.Equal(50000m, Figure(text, "Gross invest amt"));
                            // The Namibian upfront administration fee: 1% of the lump sum on its scale (Work.sql).
                            Assert.Equal(500m, fee);
                            Assert.Equal(fee, Figure(text, "Upfront admin fee amt sp"));
                            // The initial adviser fee: 3% of the lump sum, its default (Work.sql).
                            Assert.Equal(1500m, Figure(text, "Upfront remuneration amt sp"));
                            Assert.Equal(Math.Round(CalcWrapper.CalcNettInvestment(program.Quote.PrimaryIntermediary, contract, product, program.LumpSum), 2), Figure(text, "Nett investment amt sp"));

                            // The text fills the page's width (A4 at 72 dpi: 595 pixels, one-inch margins), not its top-left corner.
                            Run("pdftoppm", "-r 72 -gray -f 1 -l 1 \"" + pdf + "\" \"" + pdf + "\"");
                            string image = Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(pdf) + "-*.pgm").Single();
                            byte[] page = File.ReadAllBytes(image);
                            File.Delete(image);
                            var header = Regex.Match(System.Text.Encoding.ASCII.GetString(page, 0, 20), @"P5\n(\d+) (\d+)\n255\n");
                            int width = int.Parse(header.Groups[1].Value), height = int.Parse(header.Groups[2].Value), start = header.Length;
                            var dark = Enumerable.Range(0, width * height).Where(i => page[start + i] < 128).ToList();
                            Assert.InRange(dark.Min(i => i % width), 60, 90);
                            Assert.InRange(dark.Max(i => i % width), width / 2, width - 60);
                            Assert.InRange(dark.Max(i => i / width), height / 2, height - 60);
                        }
                        finally
                        {
                            File.Delete(pdf);
                        }

                        var mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mail");
                        Directory.CreateDirectory(mail);
                        var before = Directory.GetDirectories(mail);
                        others.Clear();
                        using (ProgramQuote.Answer<Form>(null, others))
                            program.Click("bbiEmail");
                        Assert.All(others, message => Assert.Matches("^MessageBoxForm: (Evaluation Message)? Button OK$", message));
                        var sent = Directory.GetDirectories(mail).Except(before).Single();
                        try
                        {
                            string attachment = Path.Combine(sent, preview.Text + ".pdf");
                            Assert.Contains("Attachment: " + preview.Text + ".pdf", File.ReadAllText(Path.Combine(sent, "message.txt")));
                            Assert.Contains("Member name: Mrs M Shikongo", Run("pdftotext", "\"" + attachment + "\" -"));
                        }
                        finally
                        {
                            Directory.Delete(sent, true);
                            File.Delete(Path.Combine(Path.GetTempPath(), preview.Text + ".pdf"));
                        }
                    }));
            }
        }

        private sealed class Fund : EvvaRex.SalesGear.Interop.Work.IFund
        {
            public int FundId { get; set; }
            public decimal Split { get; set; }
        }

        private sealed class Callback : IFundUtilityCallback
        {
            public void UpdateFundUtilParams(bool includeInReport, int period, bool compView, bool showSAMoneyGraph, bool showSAFixedGraph, bool showSAEquityGraph,
                bool showSAPropertyGraph, bool showForeignEquityGraph, bool showForeignAAFIGraph, bool showCPIGraph, bool showPortfolioGraph, int cpiPlus, bool showTop20,
                bool showIMLs, float IMLEquity, float IMLProperty, float IMLOffshore, string messageExcludeFunds, string messageNoReturns, string messageNotEnoughReturns,
                string messageNotUnitTrustFund, string messageNoSecurities, string messageLessThan20)
            {
            }
        }

        // In the shown main window, the host opens the Funds Utility on the lump sum's two funds (60% balanced, 40%
        // money market), on the shipped benchmark history; its tab charts their asset allocation, each class weighted by
        // the funds' splits.
        [Fact]
        public void FundsUtilityOpensWithTwoFundsAndChartsTheirAssetAllocation()
        {
            using (var program = new ProgramQuote(50000))
            {
                var others = new List<string>();
                program.Shown(
                    ("Funds Utility", () => program.ActiveTab is EditorPresenter, () =>
                    {
                        using (ProgramQuote.Answer<Form>(null, others))
                            // The host's presenters, as HostInterop (022) builds them for the engine.
                            ((IPresenters)program.Container.Resolve(Type.GetType("EvvaRex.SalesGear.Interop.Main.Presenters, EvvaRex.SalesGear.Interop.Main", true))).ShowFundsUtility(101, 3, new EvvaRex.SalesGear.Interop.Work.IFund[] { new Fund { FundId = 101, Split = 60 }, new Fund { FundId = 102, Split = 40 } },
                                false, false, false, 1, false, true, true, true, true, true, true, true, true, false, false, 4, false, 0, 0, 0,
                                "", "", "", "", "", "", new Callback());
                        Assert.True(others.Count == 0, string.Join(Environment.NewLine, others));
                    }),
                    ("the chart", () => program.ActiveTab is FundsUtilityPresenter && ((Control)program.ActiveTab.View).Visible, () =>
                    {
                        var utility = (FundsUtilityPresenter)program.ActiveTab;
                        var chart = ProgramQuote.All((Control)utility.View).OfType<DevExpress.XtraCharts.ChartControl>().Single(c => c.Series.Count > 0 && c.Series[0].Name == "Actual Asset Allocation");
                        var points = chart.Series[0].GetPoints(chart.DataSource);
                        // Balanced: 5% money market, 20% fixed interest, 45% equity, 5% property onshore; 20% equity, 5%
                        // fixed interest offshore. Money market: all money market (Funds.sql).
                        Assert.Equal(new[] { 43d, 12, 27, 3, 12, 3 }, points.Select(p => Math.Round(p.Value, 6)));
                        Assert.Equal("SA Money Market", points.First().Key);
                    }));
            }
        }
    }
}
