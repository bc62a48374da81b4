using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Presentation.Work.Brand.Max;
using EvvaRex.SalesGear.Presentation.Work.Funds;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Main;
using Start.Tests;
using Unity;
using Xunit;

namespace WorkScreens.Tests
{
    /// <summary>
    /// The editor's panes of a Namibian unit trust quote (the program's own reference data), run by the
    /// program's controller in its real container (Start.Tests' ProgramContainer), their views shown under Xvfb.
    /// </summary>
    public sealed class Quote : IDisposable
    {
        public readonly ProgramContainer Program = new ProgramContainer(14462);
        public readonly Form Form = new Form();
        public WorkItem WorkItem { get; private set; }

        /// <summary>
        /// The reference rows given (SQL, run before the quote is built) join the program's own.
        /// </summary>
        public Quote(params string[] reference)
        {
            try
            {
                Build(reference);
            }
            catch
            {
                Program.Dispose();
                throw;
            }
        }

        private void Build(string[] reference)
        {
            foreach (var sql in reference)
                Container.Resolve<EvvaRex.SalesGear.Data.SessionManager>().Session.CreateSQLQuery(sql).ExecuteUpdate();
            var intermediaries = Container.Resolve<IIntermediaryService>();
            var parties = Container.Resolve<IPartyService>();
            var adviser = intermediaries.NewIntermediary();
            adviser.Code = "5120";
            adviser.Person = parties.New<Person>();
            adviser.Person.Surname = "Nghipandulwa";
            adviser.SalesOffice = intermediaries.NewSalesOffice();
            adviser.SalesOffice.Territory = Territories.Namibia;
            adviser.SalesOffice.Channel = Channels.BD;
            intermediaries.SaveChanges(adviser);
            Container.Resolve<IUIContext>().SetContext(adviser);
            var client = parties.New<Person>();
            client.FirstNames = "Maria";
            client.Surname = "Shikongo";
            client.DateOfBirth = new DateTime(1975, 6, 1);
            parties.SaveChanges(client);
            var category = CategoryInfos.Items["UT_QUOTE_NAM"];
            var builder = new WorkItemBuilder(category, Container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), adviser, Container);
            builder.AddItem(builder.AvailableItems.Single());
            builder.AddParty(client);
            WorkItem = (WorkItem)builder.Create(null);
            Form.Show();
        }

        public IUnityContainer Container
        {
            get { return Program.Container; }
        }

        public InvestmentProduct Product
        {
            get { return (InvestmentProduct)WorkItem.Contracts.Single().Products.Single(); }
        }

        /// <summary>
        /// Runs the presenter on the subject as the editor's tree does, its view shown in a window.
        /// </summary>
        public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            var presenter = Container.Resolve<IApplicationController>().Run<TPresenter, TSubject>(subject);
            var view = (Control)((IPresenter)presenter).View;
            view.Dock = DockStyle.Fill;
            Form.Controls.Add(view);
            ((IPresenter)presenter).Activate();
            Application.DoEvents();
            return presenter;
        }

        /// <summary>
        /// Clicks the main window's ribbon item of that name.
        /// </summary>
        public void Click(string name)
        {
            All((Control)Container.Resolve<IMainView>()).OfType<DevExpress.XtraBars.Ribbon.RibbonControl>().Single().Items.Cast<BarItem>().Single(i => i.Name == name).PerformClick();
        }

        public static T Find<T>(IView view, string name) where T : Control
        {
            return All((Control)view).OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>
        /// The view's editor bound to that property of its subject.
        /// </summary>
        public static T Bound<T>(IView view, string property) where T : Control
        {
            return All((Control)view).OfType<T>().Single(c => c.DataBindings.Count > 0 && c.DataBindings[0].BindingMemberInfo.BindingField == property);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The rows the view's first grid shows.
        /// </summary>
        public static IEnumerable<T> Rows<T>(IView view)
        {
            var grid = (ColumnView)All((Control)view).OfType<GridControl>().First().MainView;
            return Enumerable.Range(0, grid.DataRowCount).Select(row => (T)grid.GetRow(row)).ToList();
        }

        public void Dispose()
        {
            Form.Dispose();
            Program.Dispose();
        }
    }

    public class EditorPaneTests
    {
        // The lump sum's two funds split equally from the ribbon, each taking half the payment; Reset puts
        // each back to its own minimum (its minimum lump sum of N$10 000 as a share of the payment).
        [Fact]
        public void FundsSplitEquallyAndResetToTheirMinimums()
        {
            using (var quote = new Quote())
            {
                var lumpSum = quote.Product.Agreements.Single(a => a.Included);
                lumpSum.Payment = 40000;
                foreach (var fund in lumpSum.Info.AllowedFunds)
                    lumpSum.SelectFund(fund);
                var presenter = quote.Run<SelectedFundsPresenter, Agreement>(lumpSum);
                quote.Click("bbiFundSplitEqual");
                Assert.Equal(new decimal?[] { 50, 50 }, Quote.Rows<Fund>(presenter.View).Select(f => f.Split));
                Assert.Equal(new decimal?[] { 20000, 20000 }, Quote.Rows<Fund>(presenter.View).Select(f => f.Amount));

                quote.Click("bbiFundReset");
                Assert.Equal(new decimal?[] { 25, 25 }, Quote.Rows<Fund>(presenter.View).Select(f => f.Split));
            }
        }
        // The agreement's details pane names the payment it sets up as required and offers the payment
        // methods that payment allows.
        [Fact]
        public void AgreementPaneNamesThePaymentAndItsMethods()
        {
            using (var quote = new Quote())
            {
                var lumpSum = quote.Product.Agreements.Single(a => a.Included);
                var pane = quote.Container.Resolve<IApplicationController>().Run<InvestmentAgreementPresenter, Agreement>(lumpSum);

                Assert.Equal(" Lump sum required", Quote.Bound<CheckEdit>(pane.View, "Included").Properties.Caption);
                Assert.Equal(new object[] { PaymentMethodTypes.Deposit }, Quote.Bound<ComboBoxEdit>(pane.View, "PaymentMethod").Properties.Items.Cast<object>());
            }
        }

        // The Galaxy fee pane shows the lump sum's initial fee and its annual fee with the distribution fee
        // as one trail total, kept up to date as the annual fee is changed.
        [Fact]
        public void GalaxyFeesTotalTheTrail()
        {
            using (var quote = new Quote("INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (103, 'DistributionFee', 0, 1, 0, 0)",
                "INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId) VALUES (103, 'Distribution fee', 0.25, 0, 1, 2, 0, 0, 103)",
                "INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (101, 103)",
                "INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (104, 'TrailRemunerationFee_ELITE_Additional', 0, 1, 0, 0)",
                "INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId) VALUES (104, 'Elite fee', 0.3, 0, 1, 2, 0, 0, 104)",
                "INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (101, 104)"))
            {
                var lumpSum = quote.Product.Agreements.Single(a => a.Included);
                var pane = quote.Run<GalaxyRemunerationPresenter, Agreement>(lumpSum);
                var view = (IGalaxyRemunerationView)pane.View;
                Assert.Equal(3m, view.Upfront.Percentage);
                Assert.Equal(0.75m, view.TrailTotal);
                // An Elite additional fee without an Elite discount is the one the Elite box shows.
                Assert.Equal(0.3m, Convert.ToDecimal(Quote.Find<TextEdit>(pane.View, "edtElite").EditValue));

                view.Trail.Percentage = 1;
                Assert.Equal(1.25m, view.TrailTotal);
            }
        }

        // The Galaxy F Cash product pane offers the lump sum's and the debit order's payment methods, the
        // debit order's frequencies, and shows the lump sum's F Cash annual adviser fee.
        [Fact]
        public void FCashProductShowsThePaymentChoicesAndTheFCashFee()
        {
            using (var quote = new Quote("INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (103, 'TrailRemuneration_FCash', 0, 1, 0, 0)",
                "INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId) VALUES (103, 'F Cash fee', 0.4, 0, 1, 2, 0, 0, 103)",
                "INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (101, 103)"))
            {
                var pane = quote.Run<GalaxyFCashPresenter, InvestmentProduct>(quote.Product);
                Assert.Equal(0.4m, Convert.ToDecimal(Quote.Find<TextEdit>(pane.View, "teAssetRemuneration").EditValue));
                Assert.Equal(new object[] { PaymentMethodTypes.Deposit }, Quote.Find<ComboBoxEdit>(pane.View, "cbSinglePaymentMethod").Properties.Items.Cast<object>());
                Assert.Equal(new object[] { PaymentMethodTypes.DebitOrder }, Quote.Find<ComboBoxEdit>(pane.View, "cbRecurringPaymentMethod").Properties.Items.Cast<object>());
                Assert.Equal(new object[] { Frequencies.Monthly }, Quote.Find<ComboBoxEdit>(pane.View, "cbRecurringFrequency").Properties.Items.Cast<object>());
            }
        }

        // The portfolio-value pane lists the quote's clients as possible contracting parties; ticking one
        // makes her the contract's contracting party, unticking her takes the role off again.
        [Fact]
        public void PortfolioValueTicksTheContractingParties()
        {
            using (var quote = new Quote())
            {
                var contract = quote.WorkItem.Contracts.Single();
                var pane = quote.Container.Resolve<IApplicationController>().Run<MaxPortfolioValuePresenter, Contract>(contract);
                var parties = Quote.Find<CheckedListBox>(pane.View, "clbContractingParties");
                Assert.Equal(new[] { "Shikongo,  M" }, parties.Items.Cast<object>().Select(i => i.ToString()));

                parties.SetItemChecked(0, true);
                Assert.Equal("Shikongo", ((Person)contract.Roles.Single(role => role.Info.Type == RoleType.ContractingParty).Party).Surname);
                parties.SetItemChecked(0, false);
                Assert.DoesNotContain(contract.Roles, role => role.Info.Type == RoleType.ContractingParty);
            }
        }
    }
}
