using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Shared;
using Unity;
using Xunit;
using Shown = Start.Tests.MainWindowTests;

namespace WorkReports.Tests
{
    public class TelrivioQuoteTests
    {
        // The TELRIVIO quote and the Finalisor's export: New -> TELRIVIO with the Flexible Plan and the Tax Free Plan (whose rules read
        // both its payments) and a client -> Finish; a lump sum on each plan, the Flexible Plan's split over its funds to
        // 90%, the Tax Free Plan's split equally and 2.50% typed for its advice fee (job 21), and no contracting party
        // ticked: Finalise later refuses it with those reasons, nothing exported. The party ticked and the split mended, it
        // is saved, and its report list previews the EldaLix report with both plans' amounts, the Tax Free Plan's advice fee
        // and funds, their split and fees as percentages, and the Flexible Plan's instance and admin charge.
        [Fact]
        public void TelrivioQuoteOfBothPlansIsRefusedAtFinaliseUntilValidAndPreviewsBothPlansInItsReport()
        {
            using (var program = new ProgramQuote(50000, "TELRIVIO_SA", Territories.id_SouthAfrica, "Flexible Plan"))
            {
                var container = program.Container;
                // An adviser outside the BD and AFD channels submits electronically: Finalise is offered.
                program.Quote.PrimaryIntermediary.SalesOffice.Channel = Channels.PFA;
                var client = Shown.NewClient(container, "Lerato", "Dube");
                var main = (Form)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var messages = Shown.Field<System.Windows.Forms.ListView>(ProgramQuote.All(main).OfType<MessageView>().Single(), "lvMessages");
                Func<bool> idle = () => Shown.Dialog<Form>() == main;
                TreeView tree = null;
                Func<string, TreeNode> node = text => Shown.Nodes(tree.Nodes).First(n => n.Text == text);
                // The shown plan's lump sum, not yet typed (the plan before stays in the view), and the funds split over.
                Func<DevExpress.XtraEditors.TextEdit> payment = () => ProgramQuote.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Agreements.InvestmentAgreementView>()
                    .Where(v => v.Visible).Select(v => Shown.Field<DevExpress.XtraEditors.TextEdit>(v, "tePayment")).SingleOrDefault(t => t.Text == "");
                Func<ColumnView> funds = () => ProgramQuote.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Funds.TELRIVIOSelectedFundsView>().Where(v => v.Visible)
                    .Select(v => (ColumnView)Shown.Field<GridControl>(v, "gdActualFunds").MainView).SingleOrDefault(v => v.DataRowCount > 0);
                Func<ColumnView> parties = () => (ColumnView)Shown.Field<GridControl>(ProgramQuote.All(main)
                    .OfType<EvvaRex.SalesGear.Windows.Work.Contracts.ContractView>().Single(v => v.Visible), "grdRoles").MainView;
                var saved = (IDictionary<Guid, F4QuoteServer.QuoteData>)typeof(F4QuoteServer.QuoteServerClass).GetField("_saved", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var exported = saved.Count;
                string refused = null, preview = null;
                ReportListView list = null;
                ColumnView flexibleFunds = null;
                DevExpress.XtraEditors.TextEdit taxFree = null;
                Func<Tuple<DevExpress.XtraLayout.TabbedControlGroup, DevExpress.XtraLayout.LayoutGroup>> fees = () => Shown.Tab(ProgramQuote.All(main)
                    .OfType<EvvaRex.SalesGear.Windows.Work.Agreements.AgreementContainerView>().Single(v => ProgramQuote.All(v).Contains(taxFree)), "Adviser fees");
                // The shown fee box, enabled and whole inside each control it is in.
                Func<DevExpress.XtraEditors.TextEdit> adviceFee = () => ProgramQuote.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Brand.EldaLix.TELRIVIORemunerationView>().Where(v => v.Visible)
                    .Select(v => Shown.Field<DevExpress.XtraEditors.TextEdit>(v, "teUpfrontRemunerationPerc")).SingleOrDefault(t =>
                    {
                        var seen = t.Visible && t.Enabled && t.Width >= 16;
                        for (Control c = t; c.Parent != null; c = c.Parent) seen &= c.Parent.RectangleToScreen(c.Parent.ClientRectangle).Contains(t.RectangleToScreen(t.ClientRectangle));
                        return seen;
                    });
                EvvaRex.SalesGear.Domain.Work.Products.Product flexible = null;
                var summary = new List<string>();
                using (var user = new Shown.User(main))
                {
                    Shown.NewWork(user, container, "TELRIVIO", new[] { "Flexible Plan", "Tax Free Plan" }, new[] { client }, summary)
                        .Step("Flexible Plan", () => program.ActiveTab is EditorPresenter && (tree = Shown.Field<TreeView>(program.ActiveTab.View, "tvExplorer")).SelectedNode != null,
                            () => Shown.ClickNode(tree, node("Flexible Plan - 1")))
                        .Step("its lump sum", () => Shown.Tab(main, "Lump sum") != null, () => Shown.Tab(main, "Lump sum").Item1.SelectedTabPage = Shown.Tab(main, "Lump sum").Item2)
                        .Step("its payment", () => payment() != null, () => Shown.Type(payment(), 30000m))
                        .Step("Select funds", () => idle() && program.Item("bbiFundSelect").Enabled, () => program.Click("bbiFundSelect"))
                        .Step("the funds", () => !idle() && ProgramQuote.All(Shown.Dialog<Form>()).OfType<SelectItemsView>().Any(), Shown.TakeFunds)
                        .Step("Split Equal", () => idle() && program.Item("bbiFundSplitEqual").Enabled, () => program.Click("bbiFundSplitEqual"))
                        // The second fund's split typed down to 40%: 90% in all. These funds are kept: the Tax Free Plan's, taken
                        // next, lie in the view beside them.
                        .Step("a split of 90%", () => funds() != null, () =>
                        {
                            (flexibleFunds = funds()).SetRowCellValue(1, "Split", 40m);
                            Shown.ClickNode(tree, node("Tax Free Plan - 1"));
                        })
                        // The Tax Free Plan taken into the quote, its lump sum typed.
                        .Step("Tax Free Plan", () => ProgramQuote.All(main).Any(c => c.Name == "chkIncludeInQuote" && c.Visible) && Shown.Tab(main, "Lump sum") != null, () =>
                        {
                            var included = ProgramQuote.All(main).OfType<DevExpress.XtraEditors.CheckEdit>().Single(c => c.Name == "chkIncludeInQuote" && c.Visible);
                            included.Checked = true;
                            included.DataBindings[0].WriteValue();
                            Shown.Tab(main, "Lump sum").Item1.SelectedTabPage = Shown.Tab(main, "Lump sum").Item2;
                        })
                        .Step("its payment", () => payment() != null, () => Shown.Type(taxFree = payment(), 40000m))
                        .Step("Select funds", () => idle() && program.Item("bbiFundSelect").Enabled, () => program.Click("bbiFundSelect"))
                        .Step("the funds", () => !idle() && ProgramQuote.All(Shown.Dialog<Form>()).OfType<SelectItemsView>().Any(), Shown.TakeFunds)
                        .Step("Split Equal", () => idle() && program.Item("bbiFundSplitEqual").Enabled, () => program.Click("bbiFundSplitEqual"))
                        // Its Adviser fees tab beside it picked, and 2.50% typed for its as-and-when advice fee.
                        .Step("its adviser fees", () => fees() != null, () => fees().Item1.SelectedTabPage = fees().Item2)
                        .Step("its advice fee", () => adviceFee() != null, () => Shown.Type(adviceFee(), 2.50m))
                        .Step("Finalise later", () => idle() && program.Item("bbiFinalisorSave").Enabled, () => program.Click("bbiFinalisorSave"))
                        // Refused with its reasons in the Messages panel, the editor open and nothing exported. The splits' and the
                        // party's rows, scrolled to as with the list's scroll bar, lie whole inside the panel and each control it is in.
                        .Step("refused", () => idle() && (refused = messages.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).FirstOrDefault(t => t.Contains("100%. ") || t.Contains(" The fund splits"))) != null, () =>
                        {
                            summary.Add((program.ActiveTab is EditorPresenter) + " " + (saved.Count == exported));
                            summary.AddRange(messages.Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text == "The fund splits must add up to 100%." || i.SubItems[1].Text == "Contracting party is required.").Select(i =>
                            {
                                i.EnsureVisible();
                                var row = messages.RectangleToScreen(messages.GetItemRect(i.Index));
                                var seen = true;
                                for (Control c = messages; c != null; c = c.Parent) seen &= c.RectangleToScreen(c.ClientRectangle).Contains(row);
                                return i.SubItems[1].Text + (seen ? " in view" : " out of view");
                            }));
                            parties().SetRowCellValue(0, "Selected", true);
                            flexibleFunds.SetRowCellValue(1, "Split", 50m);
                        })
                        .Step("Save", () => idle() && program.Item("bbiSave").Enabled, () => program.Click("bbiSave"))
                        .Step("saved", () => !idle(), () =>
                        {
                            summary.Add(ProgramQuote.All(Shown.Dialog<Form>()).OfType<Label>().First().Text);
                            Shown.Press(Shown.Dialog<Form>(), "OK");
                        })
                        .Step("Reports", () => idle() && program.Item("bbiReports").Enabled, () => program.Click("bbiReports"))
                        .Step("the report list", () => (list = Shown.Dialog<ReportListView>()) != null, () =>
                        {
                            var box = ProgramQuote.All(list).OfType<CheckedListBox>().Single();
                            summary.AddRange(box.Items.Cast<IReport>().Select(r => r.Description));
                            box.SetItemChecked(0, true);
                            ProgramQuote.All(list).OfType<Button>().Single(b => b.Name == "btnPreview").PerformClick();
                        })
                        // The report list disposed: its modal loop has returned and the preview's ribbon is set up again.
                        .Step("the preview", () => list.IsDisposed && idle() && program.ActiveTab is RtfPreviewPresenter && ProgramQuote.All((Control)program.ActiveTab.View).OfType<RichTextBox>().Single().Visible, () =>
                        {
                            preview = ProgramQuote.All((Control)program.ActiveTab.View).OfType<RichTextBox>().Single().Text;
                            flexible = container.Resolve<EvvaRex.SalesGear.Presentation.Core.IApplicationController>().TabController.FindPresenter<EditorPresenter>()
                                .Subject.WorkItem.Contracts.SelectMany(c => c.Products).Single(p => p.Included && p.Info.ProductCode == ProductCodes.SA_LISP_TELRIVIO);
                            main.Dispose();
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "Dube, Mrs L", "Flexible Plan", "Tax Free Plan", "TELRIVIO []", "True True",
                    "The fund splits must add up to 100%. in view", "Contracting party is required. in view", "The work item was saved.", "Investment" }, summary);
                Assert.Contains("The fund splits must add up to 100%.", refused);
                Assert.Contains("Contracting party is required.", refused);
                Assert.Contains("40 000.00", preview);
                Assert.Contains("30 000.00", preview);
                Assert.Contains("Fund alloc perc: 50.00%\n", preview);
                // The Tax Free Plan's advice fee as typed, taken off its lump sum of 40 000.
                Assert.Contains("Advice fee amt: 1 000.00\n", preview);
                Assert.Contains("Advice fee perc: 2.50%\n", preview);
                Assert.Contains("Nett investment amt: 39 000.00\n", preview);
                Assert.Contains("Amf perc: 1.25%\n", preview);
                // The Flexible Plan's admin charge (a percentage) and instance, as the report's SetProductValues stores them.
                Assert.Contains("Admin charge perc: " + (EvvaRex.SalesGear.Domain.Work.CalcWrapper.CalcPlanAdminCharge(flexible) / 100).ToString("0.00%", System.Globalization.CultureInfo.InvariantCulture) + "\n", preview);
                Assert.Contains("Lisp product instance: " + flexible.Instance + "\n", preview);
                Assert.Matches(@"Commencement date: \d\d/\d\d/\d{4}\n", preview);
            }
        }
    }
}
