using System;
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
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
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
                var other = NewIntermediary(work, "4712", "Dlamini");
                var item = (WorkItem)work.Container.Resolve<IWorkProvider>("Native").Create(work.Category("INV"), other, false).Create(null);
                item.Description = "Imported";
                item.VersionNumber = "5.2.1.0";
                work.Messages.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(item, work.Messages.File), work.Container);
                var shell = work.Shell();
                try
                {
                    Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new LoadFromDiscCommand(work.Messages), work.Container).State);
                    var saved = intermediaries.GetByCode(other.Code);
                    Assert.Equal("Dlamini", saved.Person.Surname);
                    Assert.Equal(saved.Id, work.Container.Resolve<IUIContext>().GetContext<Intermediary>().Id);
                    Assert.Equal("Imported", shell.TabController.FindPresenter<EditorPresenter>().Subject.WorkItem.Description);
                }
                finally
                {
                    File.Delete(work.Messages.File);
                }
            }
        }

        // Work that names a channel intermediary not known here is loaded with that intermediary saved here once, and
        // the loaded work names the saved record.
        [Fact]
        public void LoadFromDiscSavesAnUnknownChannelIntermediaryOnce()
        {
            using (var work = new Work())
            {
                var intermediaries = work.Container.Resolve<IIntermediaryService>();
                var channel = NewIntermediary(work, "4713", "Zulu");
                var item = work.NewItem("Imported");
                item.AddIntermediary(channel);
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                try
                {
                    WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(item, path), work.Container);

                    var loaded = work.Service.LoadFromDisc(path);
                    var saved = intermediaries.GetByCode(channel.Code);
                    Assert.Equal("Zulu", saved.Person.Surname);
                    Assert.Equal(saved.Id, loaded.Intermediaries.Single().Id);
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        // A new quotation stays open (its wizard's editor) until closed and cannot be loaded a second time; once
        // closed, loading opens it in an editor tab.
        [Fact]
        public void LoadWorkOpensASavedItemInAnEditorTabOnceItIsClosed()
        {
            using (var work = new Work())
            {
                var shell = work.Shell();
                var item = work.NewItem("Retirement");
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(item), work.Container);

                Assert.Equal(Status.Error, WorkCommand.ExecuteHelper(() => new LoadWorkCommand(item.Id), work.Container).State);
                Assert.Equal("'" + item + "' is already open.", work.Messages.Shown.Last());
                Assert.Null(shell.TabController.FindPresenter<EditorPresenter>());

                item.Close();
                Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new LoadWorkCommand(item.Id), work.Container).State);
                Assert.Same(item, shell.TabController.FindPresenter<EditorPresenter>().Subject.WorkItem);
            }
        }

        // The editor's Save (Accept, as the ribbon's Save runs it) stores the changes made in the open item.
        [Fact]
        public void EditorSaveStoresTheChangesOfTheOpenItem()
        {
            using (var work = new Work())
            {
                var shell = work.Shell();
                var item = work.NewItem("Retirement");
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(item), work.Container);
                item.Close();
                WorkCommand.ExecuteHelper(() => new LoadWorkCommand(item), work.Container);
                var editor = shell.TabController.FindPresenter<EditorPresenter>();

                item.Description = "Education";
                Assert.True(editor.Accept());
                work.Service.Refresh(item);
                Assert.Equal("Education", item.Description);
            }
        }

        // E-mail from the editor saves the item, then hands the mail program (SendMail.exe's stand-in, which leaves
        // each mail in a folder under Mail beside it) the item's file as an attachment, and removes its temporary copy.
        [Fact]
        public void EMailSavesTheItemAndSendsItsFile()
        {
            using (var work = new Work())
            {
                var mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mail");
                Directory.CreateDirectory(mail);
                var before = Directory.GetDirectories(mail);
                var item = work.NewItem("Retirement");

                new EditorController(work.Container, null, null) { WorkItem = item }.Save(SaveOption.EMail);
                var sent = Directory.GetDirectories(mail).Except(before).Single();
                try
                {
                    Assert.Single(work.Service.GetAllByIntermediary(work.Intermediary));
                    Assert.Contains("Attachment: Retirement.fo", File.ReadAllText(Path.Combine(sent, "message.txt")));
                    Assert.Contains("\"Retirement\"", File.ReadAllText(Path.Combine(sent, "Retirement.fo")));
                    Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Retirement.fo")));
                }
                finally
                {
                    Directory.Delete(sent, true);
                }
            }
        }

        // Save as new item keeps the original and saves a copy, with its client, under the next work number; the copy
        // opens in the editor.
        [Fact]
        public void SaveNewWorkKeepsTheOriginalAndOpensACopyUnderANewNumber()
        {
            using (var work = new Work())
            {
                var shell = work.Shell();
                work.Container.Resolve<CategoryWorkPresenter>().Activate();
                var item = work.NewItem("Retirement");
                var parties = work.Container.Resolve<EvvaRex.SalesGear.Domain.Party.IPartyService>();
                var client = parties.New<EvvaRex.SalesGear.Domain.Party.Person>();
                client.Surname = "Nkosi";
                parties.SaveChanges(client);
                item.AddParty(client);
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(item), work.Container);

                Assert.Equal(Status.Success, WorkCommand.ExecuteHelper(() => new SaveNewWorkCommand(item), work.Container).State);
                var copy = shell.TabController.FindPresenter<EditorPresenter>().Subject.WorkItem;
                Assert.NotEqual(item.Id, copy.Id);
                Assert.Equal(new object[] { "Retirement", client.Id }, new object[] { copy.Description, copy.Parties.Single().Id });
                Assert.Equal(new[] { item.WorkNumber, item.WorkNumber + 1 }, work.Service.GetAllByIntermediary(work.Intermediary).Select(w => w.WorkNumber).OrderBy(n => n));
            }
        }

        // An intermediary of South Africa not saved here, with the person it names.
        private static Intermediary NewIntermediary(Work work, string code, string surname)
        {
            var intermediaries = work.Container.Resolve<IIntermediaryService>();
            var intermediary = intermediaries.NewIntermediary();
            intermediary.Code = code;
            intermediary.Person = work.Container.Resolve<EvvaRex.SalesGear.Domain.Party.IPartyService>().New<EvvaRex.SalesGear.Domain.Party.Person>();
            intermediary.Person.Surname = surname;
            intermediary.SalesOffice = intermediaries.NewSalesOffice();
            intermediary.SalesOffice.Territory = Territories.SouthAfrica;
            return intermediary;
        }
    }
}
