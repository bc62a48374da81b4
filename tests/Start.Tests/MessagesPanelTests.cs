using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Xunit;
using User = Start.Tests.MainWindowTests.User;

namespace Start.Tests
{
    /// <summary>
    /// The main window's Messages panel as the user reads it (job 50): its rows in view, each whole.
    /// </summary>
    public class MessagesPanelTests
    {
        // A preservation fund's quote: Finalise later, twice, is refused with one row of its reasons on top; the contracting party
        // ticked, the lump sum's funds chosen and split, their messages leave, the withdrawal's reason for bringing back an annual
        // income of 20% is whole; Finalise later exports it and its refusal leaves. A new client refused without a surname: the
        // surname typed, its message leaves.
        [Fact]
        public void MessagesLeaveAsTheyAreMetAndARefusedFinalisesReasonIsInViewUntilExported()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                // The calculators keep one connection for the process (CalcDatabase.Instance), on the user database of the program
                // that first calculates: dropped, so that this program calculates on its own, and again after, for the next one.
                var calculations = typeof(EvvaRex.SalesGear.Calculators.CalcDatabase).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
                calculations.SetValue(null, null);
                var client = MainWindowTests.NewClient(container, "Lerato", "Dube");
                Assert.True(program.Main.Login(MainWindowTests.ElectronicAdviser(container)));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                Func<bool> idle = () => MainWindowTests.Dialog<Form>() == main;
                Func<string, Control> shown = name => StartTests.All(main).SingleOrDefault(c => c.Name == name && c.Visible);
                Func<string, bool> tab = caption => MainWindowTests.Tab(main, caption) != null;
                Action<string> show = caption => MainWindowTests.Tab(main, caption).Item1.SelectedTabPage = MainWindowTests.Tab(main, caption).Item2;
                Func<DevExpress.XtraEditors.TextEdit> payment = () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Agreements.InvestmentAgreementView>()
                    .Where(v => v.Visible).Select(v => MainWindowTests.Field<DevExpress.XtraEditors.TextEdit>(v, "tePayment")).SingleOrDefault();
                TreeView tree = null;
                var seen = new List<string>();
                // The rows the Messages panel shows whole, then the ribbon's command clicked.
                Action<string> read = command =>
                {
                    seen.Add(string.Join(" | ", IntermediaryDialogTests.Reasons(main)));
                    if (command != null)
                        StartTests.Ribbon(container, command).PerformClick();
                };

                using (var user = new User(main))
                {
                    MainWindowTests.NewWork(user, container, "Unit Trusts", new[] { "Unit Trust Preservation Pension Fund" }, new[] { client }, new List<string>())
                        .Step("Finalise later", () => idle() && StartTests.ActiveTab(container) is EditorPresenter && StartTests.Ribbon(container, "bbiFinalisorSave").Enabled, () =>
                        {
                            tree = MainWindowTests.Field<TreeView>(StartTests.ActiveTab(container).View, "tvExplorer");
                            read("bbiFinalisorSave");
                        })
                        .Step("refused", idle, () => read("bbiFinalisorSave"))
                        // The client ticked as the contracting party.
                        .Step("refused again", idle, () =>
                        {
                            read(null);
                            ((DevExpress.XtraGrid.Views.Base.ColumnView)MainWindowTests.Field<GridControl>(StartTests.All(main)
                                .OfType<EvvaRex.SalesGear.Windows.Work.Contracts.ContractView>().Single(v => v.Visible), "grdRoles").MainView).SetRowCellValue(0, "Selected", true);
                        })
                        .Step("ticked", idle, () =>
                        {
                            read(null);
                            MainWindowTests.ClickNode(tree, MainWindowTests.Nodes(tree.Nodes).First(n => n.Text == "Unit Trust Preservation Pension Fund - 1"));
                        })
                        .Step("the lump sum", () => tab("Lump sum"), () => show("Lump sum"))
                        .Step("its payment", () => payment() != null, () =>
                        {
                            MainWindowTests.Type(payment(), 30000m);
                            StartTests.Ribbon(container, "bbiFundSelect").PerformClick();
                        })
                        .Step("the funds", () => !idle() && StartTests.All(MainWindowTests.Dialog<Form>()).OfType<EvvaRex.SalesGear.Windows.Shared.SelectItemsView>().Any(), MainWindowTests.TakeFunds)
                        .Step("Split Equal", () => idle() && StartTests.Ribbon(container, "bbiFundSplitEqual").Enabled, () => RibbonTests.Click(container, "Split Equal"))
                        .Step("the withdrawal", () => idle() && tab("Withdrawal"), () =>
                        {
                            read(null);
                            show("Withdrawal");
                        })
                        .Step("an annual income of 20%", () => shown("edtPercentage") != null, () => MainWindowTests.Type((DevExpress.XtraEditors.TextEdit)shown("edtPercentage"), 20m))
                        // Its reason read, 7.5% typed.
                        .Step("brought back", idle, () =>
                        {
                            read(null);
                            MainWindowTests.Type((DevExpress.XtraEditors.TextEdit)shown("edtPercentage"), 7.5m);
                        })
                        .Step("Finalise later again", idle, () => StartTests.Ribbon(container, "bbiFinalisorSave").PerformClick())
                        .Step("exported", () => !idle(), () =>
                        {
                            seen.Add(StartTests.All(MainWindowTests.Dialog<Form>()).OfType<Label>().First().Text);
                            MainWindowTests.Press(MainWindowTests.Dialog<Form>(), "OK");
                        })
                        .Step("New Client", idle, () => read("bbiNewPerson"))
                        // Only the first names typed: Save is refused.
                        .Step("Save", () => idle() && StartTests.ActiveTab(container) is PersonPresenter && shown("teFirstNames") != null, () =>
                        {
                            MainWindowTests.Type((DevExpress.XtraEditors.TextEdit)shown("teFirstNames"), "Selma");
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("refused", () => !idle(), () => MainWindowTests.Press(MainWindowTests.Dialog<Form>(), "OK"))
                        .Step("the surname", idle, () =>
                        {
                            read(null);
                            MainWindowTests.Type((DevExpress.XtraEditors.TextEdit)shown("teSurname"), "Haufiku");
                        })
                        .Step("typed", idle, () =>
                        {
                            read(null);
                            main.Dispose();
                        });
                    user.Run();
                    calculations.SetValue(null, null);

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                // The refusal on top, once however often refused, its reasons leaving one by one as they are met, and the
                // refusal itself once exported.
                const string refused = "Funds is required. Contracting party is required.";
                const string income = "The Annual Income % must be at least 2.50000% and the Annual Income % at most 17.50000%.";
                Assert.Equal(new[] { "Funds is required. | Contracting party is required.", refused + " | Funds is required. | Contracting party is required.",
                    refused + " | Funds is required. | Contracting party is required.", refused + " | Funds is required.", refused, income + " | " + refused,
                    "Exported to the Finalisor.", "", "MonthlyIncome is required. | Gender is required. | Title is required. | Surname is required.",
                    "MonthlyIncome is required. | Gender is required. | Title is required. | Date Of Birth is required." }, seen);
            }
        }
    }
}
