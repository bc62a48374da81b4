using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work.Agreements;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// What the user sees in the shown main window of an investment quote's Lump sum tab, and what a control needs
    /// for the user to use it.
    /// </summary>
    public class WhatTheUserSeesTests
    {
        /// <summary>Shown, beginning within each control it is in, and the part of it they show of a usable size (the
        /// borders of the controls it is in aside).</summary>
        internal static bool Usable(Control control)
        {
            if (!control.Visible) return false;
            var shown = control.Bounds;
            for (var parent = control.Parent; parent != null; shown.Offset(parent.Location), parent = parent.Parent)
            {
                if (!parent.ClientRectangle.Contains(shown.Location)) return false;
                shown.Intersect(parent.ClientRectangle);
            }
            return shown.Width >= 16 && shown.Height >= 12;
        }

        // Jobs 12, 18, 19 and 21: a Namibian adviser's Galaxy and unit trust quotes, their product (Galaxy's the first
        // listed) seen and picked in the new-work wizard. The Lump sum tab picked shows the payment's boxes and the funds grid, Select
        // funds takes two funds from its tree, and the fee tab shows its boxes.
        [Theory]
        [InlineData("Galaxy", "F Cash")]
        [InlineData("Unit Trusts", "Unit Trust Investment")]
        public void TheLumpSumTabShowsItsBoxesFundsAndFeesAndOffersSelectFunds(string category, string product)
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = MainWindowTests.NewClient(container, "Selma", "Haufiku");
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                TreeView tree = null;
                Func<string, bool> shown = name => StartTests.All(main).Any(c => c.Name == name && c.Visible);
                Action<string> pick = caption => MainWindowTests.Tab(main, caption).Item1.SelectedTabPage = MainWindowTests.Tab(main, caption).Item2;
                var unusable = new List<string>();
                var funds = 0;
                // The view's boxes of those fields, and the shown controls of those names.
                Action<Control, string[]> look = (view, fields) => unusable.AddRange(fields.Where(n => !Usable(MainWindowTests.Field<Control>(view, n))));
                Action<string[]> lookFor = names => unusable.AddRange(names.Where(n => !StartTests.All(main).Any(c => c.Name == n && Usable(c))));

                using (var user = new MainWindowTests.User(main))
                {
                    MainWindowTests.NewWork(user, container, category, new[] { product }, new[] { client }, new List<string>())
                        .Step("the product", () => (tree = MainWindowTests.Field<TreeView>(StartTests.ActiveTab(container).View, "tvExplorer")).SelectedNode != null,
                            () => MainWindowTests.ClickNode(tree, MainWindowTests.Nodes(tree.Nodes).First(n => n.Text == product + " - 1")))
                        .Step("the lump sum", () => MainWindowTests.Tab(main, "Lump sum") != null, () => pick("Lump sum"))
                        // Its funds tab in view: Select funds offered, whose dialog takes two funds from its tree.
                        .Step("its payment and funds", () => shown("gcFunds") && StartTests.Ribbon(container, "bbiFundSelect").Enabled, () =>
                        {
                            look(StartTests.All(main).OfType<InvestmentAgreementView>().Single(v => v.Visible), new[] { "tePayment", "cbePaymentMethod", "deDateOfEntry", "cbePhaseIn" });
                            lookFor(new[] { "gcFunds" });
                            StartTests.Ribbon(container, "bbiFundSelect").PerformClick();
                        })
                        .Step("two funds", () => MainWindowTests.Dialog<Form>() != main && StartTests.All(MainWindowTests.Dialog<Form>()).OfType<SelectItemsView>().Any(), () =>
                        {
                            var items = StartTests.All(MainWindowTests.Dialog<Form>()).OfType<SelectItemsView>().Single();
                            foreach (var fund in MainWindowTests.Nodes(MainWindowTests.Field<TreeView>(items, "tvAvailable").Nodes).Where(n => n.Nodes.Count == 0).Take(2).ToList())
                                MainWindowTests.Pick(items, fund);
                            MainWindowTests.Press(MainWindowTests.Dialog<Form>(), "&OK");
                        })
                        .Step("the funds taken", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            funds = ((DevExpress.XtraGrid.Views.Base.ColumnView)StartTests.All(main).OfType<DevExpress.XtraGrid.GridControl>().Single(g => g.Name == "gcFunds" && g.Visible).MainView).DataRowCount;
                            pick("Adviser fees");
                        })
                        .Step("its fees", () => shown("edtUpfront"), () =>
                        {
                            lookFor(new[] { "edtUpfront", "edtTrail" });
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        })
                        .Step("No", () => MainWindowTests.Dialog<Form>() != main, () => MainWindowTests.Press(MainWindowTests.Dialog<Form>(), "No"));
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Empty(unusable);
                Assert.Equal(2, funds);
            }
        }
    }
}
