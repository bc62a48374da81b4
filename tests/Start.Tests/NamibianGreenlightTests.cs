/*
 * Plays a whole quote through the shown main window as a user would, then checks what was saved.
 * After a client and an adviser are made and signed on, the user walks the contract page, where
 * each commission option is clicked and its state noted; then the product page, where a life is
 * selected, cover typed and Calculate pressed; then Complete and Exit. Each step waits for its own
 * condition, so the script keeps the window's pace. The asserts afterwards read the noted option
 * states and the single report saved for the adviser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Risk;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// A Namibian adviser's Greenlight quote (the Greenlight Namibia category) in the shown main window.
    /// </summary>
    public class NamibianGreenlightTests
    {
        // New -> Greenlight (the Greenlight Namibia category), Life Cover and a client make the quote; the contract's
        // commission options are shown read-only (a click leaves them as they are); the cover typed on the product's page is
        // calculated there (the ribbon's Calculate is the advice's) and Complete has the engine save the quote with its report.
        [Fact]
        public void ANamibianAdvisersGreenlightQuoteIsMadeCalculatedAndCompleted()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = MainWindowTests.NewClient(container, "Maria", "Shikongo");
                // A Namibian adviser (no commission option: Intermediary's state clears it) logged on as the logon dialog does.
                var adviser = StartTests.NewAdviser(container, "5120", "Nghipandulwa");
                Assert.True(program.Main.Login(adviser));
                // Login skips the log-on dialog, so the user mode that dialog would choose is put
                // into the context here.
                container.Resolve<EvvaRex.SalesGear.Core.IUIContext>().SetContext(EvvaRex.SalesGear.Core.UserModes._1);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var options = new[] { "chkUpfrontCommission", "chkAsAndWhen", "chkCombination" };
                // Queried afresh each time, since the product view appears only once that page is
                // reached; it gives null until then, and more than one visible view would throw.
                Func<RiskProductView> product = () => StartTests.All(main).OfType<RiskProductView>().SingleOrDefault(v => v.Visible);
                var shown = new List<string>();

                using (var user = new MainWindowTests.User(main))
                {
                    MainWindowTests.NewWork(user, container, "Greenlight", new[] { "Life Cover" }, new[] { client }, new List<string>())
                        .Step("the contract", () => options.All(o => MainWindowTests.Ticks(main, o) != null), () =>
                        {
                            foreach (var option in options.Select(o => MainWindowTests.Ticks(main, o)))
                            {
                                // Each option is clicked through its inner CheckBox's OnClick, as
                                // a mouse click would be, and then its shown/hidden,
                                // read-only/editable and ticked state is recorded, for example
                                // "chkAsAndWhen shown read-only False".
                                MainWindowTests.Raise(StartTests.All(option).OfType<CheckBox>().Single(), "OnClick", EventArgs.Empty);
                                shown.Add(option.Name + (WhatTheUserSeesTests.Usable(option) ? " shown" : " hidden") + (option.Properties.ReadOnly ? " read-only " : " editable ") + option.Checked);
                            }
                            // Next leaves the contract page; the following step waits for the
                            // product view.
                            StartTests.Ribbon(container, "bbiNext").PerformClick();
                        })
                        .Step("the product", () => product() != null, () =>
                        {
                            // Row 0 of the lives grid is ticked in its select column, so exactly
                            // one life is covered.
                            var lives = (GridView)MainWindowTests.Field<GridControl>(product(), "gridControl1").MainView;
                            lives.SetRowCellValue(0, MainWindowTests.Field<DevExpress.XtraGrid.Columns.GridColumn>(product(), "gcSelect"), true);
                            MainWindowTests.Type(MainWindowTests.Field<DevExpress.XtraEditors.TextEdit>(product(), "edtCoverRequired"), 1000000m);
                            var increases = MainWindowTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(product(), "cbScheduledAnnualCoverIncrease");
                            // Single throws when the list has no item reading Level, which fails
                            // this step.
                            increases.SelectedItem = increases.Properties.Items.Cast<object>().Single(i => i.ToString() == "Level");
                            var calculate = MainWindowTests.Field<DevExpress.XtraEditors.SimpleButton>(product(), "btnCalculate");
                            // Checked before the click, so a button the user couldn't press fails
                            // here with a clear message instead of at a later step.
                            Assert.True(WhatTheUserSeesTests.Usable(calculate) && calculate.Enabled, "Calculate can't be used");
                            calculate.PerformClick();
                        })
                        // Calculated (the engine rates no premium here).
                        .Step("Complete", () => !MainWindowTests.Field<DevExpress.XtraEditors.SimpleButton>(product(), "btnCalculate").Enabled, () => RibbonTests.Click(container, "Complete"))
                        .Step("Exit", () => MainWindowTests.Dialog<Form>() == main && !(StartTests.ActiveTab(container) is EditorPresenter), () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    // Run plays the steps in turn. Complete waits until Calculate is disabled, and
                    // Exit waits until the main window is on top with no editor tab active.
                    user.Run();

                    // Failure holds why a step went wrong; Done confirms that every step ran.
                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                // Every option is shown but read-only, and each stays unticked after its click.
                Assert.Equal(new[] { "chkUpfrontCommission shown read-only False", "chkAsAndWhen shown read-only False", "chkCombination shown read-only False" }, shown);
                // Both Single calls demand exactly one work item for the adviser and exactly one
                // report on it.
                var report = container.Resolve<IWorkService>().GetAllByIntermediary(adviser).Single().Reports.Single();
                // The report's data is parsed as XML, and only the table cells naming the client
                // or the cover amount are kept, after the report's description.
                Assert.Equal(new[] { "Risk quote", "Shikongo, Mrs M", "1,000,000.00" }, new[] { report.Description }
                    .Concat(XElement.Parse(report.Data.AsString).Descendants("td").Select(td => td.Value).Where(v => v.Contains("Shikongo") || v.Contains("1,000,000"))));
            }
        }
    }
}
