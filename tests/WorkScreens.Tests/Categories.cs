using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.Work;
using Start.Tests;
using Unity;
using Xunit;

namespace WorkScreens.Tests
{
    /// <summary>
    /// The categories of the program's own reference data, through the program's real container (Start.Tests'
    /// ProgramContainer), as an adviser of the category's territory reaches them.
    /// </summary>
    public class CategoryTests
    {
        // The new-work wizard's menu offers an adviser each category of his territory.
        [Theory]
        [InlineData("SouthAfrica", "UT_QUOTE_SA,MAXINV_SA,MAXINC_SA,MAXED_SA,GLX_SA,TELRIVIO_SA,GLT_SA,PKG_SA,IAT_SA,IF_SA,HEALTH_SA,HEALTH_COMP_SA")]
        [InlineData("Namibia", "MAXINV_NAM,GLX_NAM,GLT_NAM,PKG_NAM")]
        public void NewWorkMenuOffersTheCategoriesOfTheTerritory(string territory, string categories)
        {
            using (var window = new ProgramWindow())
            using (var view = (CreateNewWorkView)window.Program.Container.Resolve<ICreateNewWorkView>())
            {
                view.BuildTree(Adviser(window.Program.Container, territory));

                var offered = Quote.All(view).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => ((WorkMenuItem)n.Tag).Category).ToList();
                foreach (var id in categories.Split(','))
                    Assert.Contains(offered, c => c != null && c.Id == id);
            }
        }

        // Jobs 12, 13, 16, 18-23: an item of each category the program builds itself is created by the wizard's
        // builder and opened in an editor tab, as CreateNewWorkCommand does; opening each node of its tree opens the
        // panes its contract's, product's and payments' steps name; a second product is added from
        // the Add Products gallery.
        [Theory]
        [InlineData("UT_QUOTE_SA", "SouthAfrica", "SimpleContractPresenter", "InvestmentProductPresenter", "SelectedFundsPresenter,UnitTrustRemunerationPresenter")]
        [InlineData("MAXINV_SA", "SouthAfrica", "SimpleContractPresenter,MaxPortfolioValuePresenter", "InvestmentProductPresenter,MaxSection54Presenter", "SelectedFundsPresenter,MaxRemunerationPresenter_SA")]
        [InlineData("MAXINV_NAM", "Namibia", "SimpleContractPresenter,MaxPortfolioValuePresenter", "InvestmentProductPresenter", "SelectedFundsPresenter,MaxRemunerationPresenter_NAM")]
        [InlineData("GLX_SA", "SouthAfrica", "SimpleContractPresenter", "GalaxyFCashPresenter", "SelectedFundsPresenter,GalaxyRemunerationPresenter")]
        [InlineData("GLX_NAM", "Namibia", "SimpleContractPresenter", "GalaxyFCashPresenter", "SelectedFundsPresenter,GalaxyRemunerationPresenter")]
        [InlineData("TELRIVIO_SA", "SouthAfrica", "SimpleContractPresenter,TELRIVIOPortfolioValuePresenter,OMINVTRFPortfolioValuePresenter", "InvestmentProductPresenter,TELRIVIOCalculatorPresenter", "TELRIVIOSelectedFundsPresenter,TELRIVIORemunerationPresenter")]
        public void NewItemOpensTheEditorPanesOfItsSteps(string category, string territory, string contractPanes, string productPanes, string paymentPanes)
        {
            using (var window = new ProgramWindow())
            {
                var program = window.Program;
                var container = program.Container;
                var adviser = Adviser(container, territory);
                var client = Client(container);
                var builder = container.Resolve<IWorkProvider>("Native").Create(CategoryInfos.Items[category], adviser, false);
                Assert.True(builder.AddItem(builder.AvailableItems.First()));
                Assert.True(builder.AddParty(client));
                var item = (WorkItem)builder.Create(null);

                var app = container.Resolve<IApplicationController>();
                using (var form = new Form())
                {
                    OpenEditor(app, container, item, form);
                }

                var contract = item.Contracts.Single();
                var product = (InvestmentProduct)contract.Products.Single();
                Assert.Equal(Names("ContractContainerPresenter," + contractPanes), Panes(app, contract));
                Assert.Equal(Names("ProductContainerPresenter," + productPanes), Panes(app, product));
                foreach (var payment in product.Agreements)
                    Assert.Equal(Names("AgreementContainerPresenter,InvestmentAgreementPresenter," + paymentPanes), Panes(app, payment));

                // The gallery offers the brand's other product, and choosing it adds it (to the contract that offers it).
                // The editor's view keeps the gallery of the first main window the process made (a static field).
                var gallery = (GalleryEvents)typeof(EditorView).GetField("_productsGallery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                gallery.RefreshGallery();
                var offered = gallery.Gallery.Groups.Cast<DevExpress.XtraBars.Ribbon.GalleryItemGroup>().SelectMany(g => g.Items.Cast<DevExpress.XtraBars.Ribbon.GalleryItem>()).Single();
                gallery.ItemClicked(offered.Tag);
                var products = item.Contracts.SelectMany(c => c.Products).ToList();
                Assert.Equal(2, products.Count);
                Assert.Same(offered.Tag, products[1].Info);
            }
        }

        // The unit trust preservation fund, chosen in the wizard, brings its investment withdrawal, drawn from
        // its lump sum (an agreement of type Withdrawal); the editor opens the withdrawal's pane, and its percentage
        // gives it its amount from the lump sum.
        [Fact]
        public void ProductTakesItsWithdrawalInTheEditor()
        {
            using (var window = new ProgramWindow())
            {
                var container = window.Program.Container;
                var adviser = Adviser(container, "SouthAfrica");
                var builder = container.Resolve<IWorkProvider>("Native").Create(CategoryInfos.Items["UT_QUOTE_SA"], adviser, false);
                Assert.True(builder.AddItem(builder.AvailableItems.Single(i => ((ProductInfo)i).ProductCode.Id == "SA_LISP_UT_PRESPEN")));
                Assert.True(builder.AddParty(Client(container)));
                var item = (WorkItem)builder.Create(null);

                var app = container.Resolve<IApplicationController>();
                using (var form = new Form())
                {
                    OpenEditor(app, container, item, form);

                    var product = (InvestmentProduct)item.Contracts.Single().Products.Single();
                    var withdrawal = product.Withdrawals.Single();
                    Assert.Contains(app.FindPresenters(withdrawal), p => p is WithdrawalContainerPresenter);
                    var lumpSum = product.Agreements.Single(a => a.Info.Type == AgreementType.Withdrawal);
                    Assert.IsType<SingleAgreement>(lumpSum);
                    lumpSum.Payment = 100000;
                    withdrawal.Percentage = 5;
                    Assert.InRange(withdrawal.CalcAmount().Value, 1m, 5000m);
                    // Its lowest amount is that of its lowest percentage (2.5%).
                    Assert.InRange(withdrawal.CalcMinAmount().Value, 1m, 2500m);
                }
            }
        }

        // The address wizard, opened for a new street address from the client's contact details, lists the
        // suburbs of the reference data and, one chosen and the street typed, its Finish closes it and the address
        // shows on the client.
        [Fact]
        public void AddressWizardListsTheSuburbsAndTakesTheOneChosen()
        {
            using (var window = new ProgramWindow())
            using (var form = new Form())
            {
                var program = window.Program;
                var container = program.Container;
                Adviser(container, "SouthAfrica");
                var client = Client(container);
                var presenter = container.Resolve<IApplicationController>().Run<PersonPresenter, Person>(client);
                form.Controls.Add((Control)presenter.View);
                form.Show();
                presenter.Activate();
                var contactDetails = Quote.All((Control)presenter.View).OfType<ContactDetailsView>().Single();

                // The user's side of the wizard, a step each time it waits: the address type, then a suburb of
                // its list (its row picked in the grid) and the street, then Finish on the last page.
                var step = 0;
                var suburbs = new List<AddressInfo>();
                var lastPage = false;
                Exception failed = null;
                EventHandler user = (sender, e) =>
                {
                    var wizard = Application.OpenForms.OfType<AddressWizardView>().SingleOrDefault(w => w.Visible);
                    if (wizard == null || failed != null)
                        return;
                    try
                    {
                        var pages = Quote.All(wizard).OfType<DevExpress.XtraWizard.WizardControl>().Single();
                        var next = Quote.All(wizard).OfType<Button>().Single(b => b.Text == "Next >" || b.Text == "Finish");
                        switch (step++)
                        {
                            case 0:
                                Quote.Find<DevExpress.XtraEditors.RadioGroup>(wizard, "rgType").EditValue = AddressSubTypes.Physical;
                                next.PerformClick();
                                break;
                            case 1:
                                suburbs.AddRange(Quote.Rows<AddressInfo>(wizard));
                                Quote.Find<DevExpress.XtraEditors.TextEdit>(wizard, "teLine1").Text = "12 Main Road";
                                var grid = Quote.All(wizard).OfType<DataGridView>().Single();
                                var rondebosch = Enumerable.Range(0, grid.RowCount).Single(r => ((AddressInfo)((DevExpress.XtraGrid.Views.Base.ColumnView)Quote.Find<DevExpress.XtraGrid.GridControl>(wizard, "gcAddressInfo").MainView).GetRow(r)).Suburb.English == "Rondebosch");
                                grid.CurrentCell = grid.Rows[rondebosch].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                                next.PerformClick();
                                break;
                            case 2:
                                lastPage = pages.SelectedPageIndex == pages.Pages.Count - 1;
                                next.PerformClick();
                                break;
                            default:
                                // Finish left the dialog open, or another opened.
                                wizard.Close();
                                break;
                        }
                    }
                    catch (Exception exception)
                    {
                        failed = exception;
                        wizard.Close();
                    }
                };
                Application.Idle += user;
                try
                {
                    contactDetails.NewAddress(AddressTypes.Physical);
                }
                finally
                {
                    Application.Idle -= user;
                }
                if (failed != null)
                    throw failed;

                Assert.Equal(new[] { "Hatfield", "Rondebosch", "Rosebank", "Sea Point", "Windhoek Central" }, suburbs.Select(i => i.Suburb.English).OrderBy(n => n));
                Assert.True(lastPage);
                Assert.Equal(3, step);
                var address = presenter.Subject.Addresses.Single();
                Assert.Equal("12 Main Road", address.Line1);
                Assert.Equal("Rondebosch", address.SuburbString);
                Assert.Equal("7700", address.PostalCode);
                Assert.Same(address, ((DevExpress.XtraGrid.Views.Base.ColumnView)Quote.Find<DevExpress.XtraGrid.GridControl>(contactDetails, "gcAddresses").MainView).GetRow(0));
            }
        }

        /// <summary>
        /// The program's container. The views keep the bar manager of the first main window the process made (019
        /// ViewCore, a static field: one window a run in the program): this program's window is the one they use while
        /// it lives, and the next window's after.
        /// </summary>
        private sealed class ProgramWindow : IDisposable
        {
            public readonly ProgramContainer Program;

            public ProgramWindow()
            {
                Forget();
                Program = new ProgramContainer(14462);
            }

            private static void Forget()
            {
                typeof(ViewCore).GetField("_mainBarManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            }

            public void Dispose()
            {
                Program.Dispose();
                Forget();
            }
        }

        private static string[] Names(string names)
        {
            return names.Split(',').OrderBy(n => n).ToArray();
        }

        private static string[] Panes(IApplicationController app, object subject)
        {
            return app.FindPresenters(subject).Select(p => p.GetType().Name.Split('`')[0]).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Opens the pane of each node of the editor's tree in turn, as the tree's controller opens the node selected.
        /// </summary>
        private static void Open(ITreeController tree, TreeNodeCollection nodes)
        {
            foreach (PresenterTreeNode node in nodes)
            {
                if (node.Presenter.ImageIndex > -1)
                    tree.Activate(node.Presenter.Presenter);
                Application.DoEvents();
                Open(tree, node.Nodes);
            }
        }

        /// <summary>
        /// The item opened in an editor tab, as CreateNewWorkCommand does; the editor's view shown (its panes fill in
        /// as they load) in the window given rather than its tab, and each node of its tree opened.
        /// </summary>
        private static void OpenEditor(IApplicationController app, IUnityContainer container, WorkItem item, Form form)
        {
            var editorController = container.Resolve<EditorController>();
            editorController.WorkItem = item;
            app.RunInTab<EditorPresenter, IEditorController>(editorController);
            var editor = (EditorView)app.TabController.FindPresenter<EditorPresenter>().View;
            editor.Dock = DockStyle.Fill;
            form.Controls.Add(editor);
            form.Show();
            Open(editor.TreeController, Quote.All(editor).OfType<TreeView>().Single().Nodes);
        }

        private static Person Client(IUnityContainer container)
        {
            var parties = container.Resolve<IPartyService>();
            var client = parties.New<Person>();
            client.FirstNames = "Maria";
            client.Surname = "Shikongo";
            client.DateOfBirth = new DateTime(1975, 6, 1);
            parties.SaveChanges(client);
            return client;
        }

        private static Intermediary Adviser(IUnityContainer container, string territory)
        {
            var intermediaries = container.Resolve<IIntermediaryService>();
            var adviser = intermediaries.NewIntermediary();
            adviser.Code = "5120";
            adviser.Person = container.Resolve<IPartyService>().New<Person>();
            adviser.Person.Surname = "Nghipandulwa";
            adviser.SalesOffice = intermediaries.NewSalesOffice();
            adviser.SalesOffice.Territory = Territories.Items[territory];
            adviser.SalesOffice.Channel = Channels.BD;
            intermediaries.SaveChanges(adviser);
            container.Resolve<IUIContext>().SetContext(adviser);
            return adviser;
        }
    }
}
