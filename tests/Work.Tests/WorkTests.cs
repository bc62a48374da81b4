using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Resolver;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Work.Tests
{
    public class WorkTests
    {
        // A new quotation saved from the wizard's builder is open until its editor closes: the work list will not
        // delete it before.
        [Fact]
        public void NewWorkIsSavedAndCannotBeDeletedWhileItsEditorIsOpen()
        {
            using (var work = new Work())
            {
                var builder = work.Container.Resolve<IWorkProvider>("Native").Create(work.Category("INV"), work.Intermediary, false);
                var item = (WorkItem)builder.Create(DateTime.Today);
                item.Description = "Retirement";
                Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new SaveWorkCommand(item), work.Container).State);
                var list = work.Container.Resolve<WorkListPresenter>();
                var view = (WorkListView)list.View;
                list.Activate();
                view.SelectSubjects(new BaseWorkItem[] { item });

                view.DeleteWorkItem();
                Assert.Equal("Please close '" + item + "' before deleting.", work.Messages.Shown.Last());
                Assert.Single(work.Service.GetAllByIntermediary(work.Intermediary));

                new EditorController(work.Container, null, null) { WorkItem = item }.Dispose();
                view.DeleteWorkItem();
                Assert.Empty(work.Service.GetAllByIntermediary(work.Intermediary));
            }
        }

        // Products join only in the combinations those already taken allow, and a product again only where that
        // combination allows several.
        [Fact]
        public void NewWorkTakesProductsOnlyInTheCombinationsTheyAllow()
        {
            using (var work = new Work())
            {
                var provider = work.Container.Resolve<IWorkProvider>("Native");
                var builder = provider.Create(work.Category("INV"), work.Intermediary, false);
                var flexible = builder.AvailableItems.Single(p => p.Description == "Flexible Plan");
                var taxFree = builder.AvailableItems.Single(p => p.Description == "Tax Free Plan");

                Assert.True(builder.AddItem(flexible));
                Assert.False(builder.AddItem(flexible));
                Assert.True(builder.AddItem(taxFree));
                Assert.False(builder.AddItem(taxFree));

                var again = provider.Create(work.Category("INV"), work.Intermediary, false);
                Assert.True(again.AddItem(taxFree));
                Assert.True(again.AddItem(taxFree));

                var brand = work.Container.Resolve<IRepository<BrandInfo, int>>().GetById(1);
                var adding = new ProductSelector(brand, work.Intermediary) { ExistingProducts = new[] { (ProductInfo)flexible } };
                Assert.Equal(new[] { taxFree }, adding.AvailableItems);
            }
        }

        // The wizard stays on the category page until a category is chosen, and cannot finish without the start
        // date that category needs.
        [Fact]
        public void NewWorkWizardWaitsForACategoryAndTheStartDateItNeeds()
        {
            using (var work = new Work())
            {
                var view = new NewWorkView();
                var wizard = new CreateNewWorkPresenter(view, work.Container.Resolve<EvvaRex.SalesGear.Domain.Party.IPartyService>());
                var arguments = new CreateWorkParameters { Intermediary = work.Intermediary };

                Assert.False(wizard.Execute(ref arguments));
                Assert.Equal(SelectedPage.ChooseCategory, view.FirstPage);
                Assert.Equal(SelectedPage.ChooseCategory, view.NextPage(SelectedPage.ChooseCategory, true));

                view.Select(new WorkMenuItem { Id = "INV" });
                Assert.True(view.RequireStartDate);
                Assert.False(view.CanCreateWork());
                view.DefaultStartDate = DateTime.Today;
                Assert.True(view.CanCreateWork());
            }
        }

        // A file from another major or minor version of the program, or from one too old to carry a version, is
        // refused and nothing is imported.
        [Theory]
        [InlineData("4.9.0.0")]
        [InlineData(null)]
        public void LoadFromDiscRefusesFilesOfAnotherVersion(string version)
        {
            using (var work = new Work())
            {
                var item = (WorkItem)work.Container.Resolve<IWorkProvider>("Native").Create(work.Category("INV"), work.Intermediary, false).Create(null);
                item.Description = "Imported";
                item.VersionNumber = "4.9.0.0";
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                try
                {
                    WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(item, path), work.Container);
                    File.WriteAllText(path, File.ReadAllText(path).Replace("\"4.9.0.0\"", version == null ? "null" : "\"" + version + "\""));

                    Assert.Equal(Processed.Failure, work.Container.Resolve<LoadFromDiscCommand>().Process(true, new[] { path }));
                    Assert.Contains("is not supported by the current version (5.2.1.0)", work.Messages.Shown.Last());
                    Assert.Empty(work.Service.GetAllByIntermediary(work.Intermediary));
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        // Work an intermediary not known here saved is loaded under that intermediary: it is saved here with its person,
        // the one logged on is logged off and the file's intermediary logged on (the program's main presenter and
        // windows), and the work opens in a tab.
        [Fact]
        public void LoadFromDiscLogsOnTheIntermediaryTheWorkBelongsTo()
        {
            using (var work = new Work())
            {
                var intermediaries = work.Container.Resolve<IIntermediaryService>();
                var other = intermediaries.NewIntermediary();
                other.Code = "4712";
                other.Person = work.Container.Resolve<EvvaRex.SalesGear.Domain.Party.IPartyService>().New<EvvaRex.SalesGear.Domain.Party.Person>();
                other.Person.Surname = "Dlamini";
                other.SalesOffice = intermediaries.NewSalesOffice();
                other.SalesOffice.Territory = Territories.SouthAfrica;
                var item = (WorkItem)work.Container.Resolve<IWorkProvider>("Native").Create(work.Category("INV"), other, false).Create(null);
                item.Description = "Imported";
                item.VersionNumber = "5.2.1.0";
                work.Messages.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(item, work.Messages.File), work.Container);
                // The program's shell as 026 (ViewConfiguration, Configuration) and 042 (BootStrapInternal) register it.
                ViewConfiguration.Configure(work.Container);
                work.Container.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterInstance<IMainView>(work.Container.Resolve<MainView>())
                    .RegisterType<IMessagePresenter, MessagePresenter>(new ContainerControlledLifetimeManager());
                work.Container.Resolve<IApplicationController>().TabController.MessagePresenter = work.Container.Resolve<IMessagePresenter>();
                try
                {
                    Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new LoadFromDiscCommand(work.Messages), work.Container).State);
                    var saved = intermediaries.GetByCode(other.Code);
                    Assert.Equal("Dlamini", saved.Person.Surname);
                    Assert.Equal(saved.Id, work.Container.Resolve<IUIContext>().GetContext<Intermediary>().Id);
                    Assert.Equal("Imported", work.Container.Resolve<IApplicationController>().TabController.FindPresenter<EditorPresenter>().Subject.WorkItem.Description);
                }
                finally
                {
                    File.Delete(work.Messages.File);
                }
            }
        }
    }
}
