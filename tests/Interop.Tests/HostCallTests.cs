/*
 * Builds the full program container on a fixed port, saves an adviser and logs it on, then calls
 * the HostInterop objects the way the engine would. These cover presenters for party selection and
 * editors, plus the work, submission, report, intermediary and fund services. Program owns that
 * setup and its teardown, with the host's PreDispose run before the container is disposed. Calls
 * that open modal dialogs are preceded by WhenShown, whose timer ticks inside the dialog's message
 * loop, finds the awaited form and answers it, so the blocking call can return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Party;
using Start.Tests;
using Unity;
using Xunit;

namespace Interop.Tests
{
    /// <summary>
    /// The calls the native engine makes on its host (IFrontOfficeHost, 022): the program's real container, logged on
    /// behind the expiry check, with HostInterop started on the engine stand-in (stubs/FrontOfficeLibrary) as the
    /// container builds it. The tests call the host's objects in-process, as the engine does.
    /// </summary>
    public partial class HostCallTests
    {
        /// <summary>
        /// Every Program passes this one port to ProgramContainer.
        /// </summary>
        private const int Port = 14433;

        private sealed class Program : IDisposable
        {
            public readonly ProgramContainer Container = new ProgramContainer(Port);
            public readonly Intermediary Adviser;
            public readonly HostInterop Host;

            /// <summary>
            /// The adviser is fully built and saved, then logged on, and only then is IInteropHost
            /// resolved; a failed login fails the test here, before any host call.
            /// </summary>
            public Program()
            {
                var intermediaries = Resolve<IIntermediaryService>();
                Adviser = intermediaries.NewIntermediary();
                Adviser.Code = "005120";
                Adviser.Person = Resolve<IPartyService>().New<Person>();
                Adviser.Person.Surname = "Nghipandulwa";
                Adviser.Person.FirstNames = "Ndapewa";
                Adviser.SalesOffice = intermediaries.NewSalesOffice();
                Adviser.SalesOffice.Territory = Territories.Namibia;
                intermediaries.SaveChanges(Adviser);
                Assert.True(Container.Main.Login(Adviser));
                // Dispose relies on this cast, as PreDispose is called on HostInterop.
                Host = (HostInterop)Resolve<IInteropHost>();
            }

            public Person NewClient()
            {
                // Saved before returning, so its Id can be handed to host calls, which take ids as
                // strings.
                var client = Resolve<IPartyService>().New<Person>();
                client.FirstNames = "Maria";
                client.Surname = "Shikongo";
                client.DateOfBirth = new DateTime(1975, 6, 1);
                Resolve<IPartyService>().SaveChanges(client);
                return client;
            }

            public T Resolve<T>()
            {
                // Resolves from the Unity container held by ProgramContainer, so it sees the
                // program's own registrations.
                return Container.Container.Resolve<T>();
            }

            public void Dispose()
            {
                // Host teardown runs before the container that built it is disposed.
                Host.PreDispose();
                Container.Dispose();
            }
        }

        /// <summary>
        /// Runs the action on the first open form of type T once the modal dialog that shows it is up.
        /// </summary>
        private static void WhenShown<T>(Action<Form> action) where T : Control
        {
            // A WinForms timer ticks on the UI thread only while messages are pumped, which here
            // happens in the modal loop of the dialog opened by the call after WhenShown; so
            // WhenShown has to be called first.
            var timer = new Timer { Interval = 50 };
            var giveUp = new Start.Tests.GiveUp();
            timer.Tick += (s, e) =>
            {
                // The awaited form is either of type T itself or holds a T anywhere among its
                // nested controls.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is T || All(f).OfType<T>().Any());
                // Once giveUp reports Due, the timer stops and every modal form is closed, so the
                // blocked call returns.
                if (giveUp.Due)
                {
                    // Another dialog than the one awaited: closed, so the test fails rather than hangs.
                    timer.Dispose();
                    foreach (var modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        modal.Close();
                }
                // A form that is missing or not yet visible is tried again on the next tick, 50 ms
                // later.
                if (form == null || !form.Visible) return;
                // The timer is disposed before acting, so the action runs only once even if the
                // form stays open.
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Walks depth first, each control before its children, and leaves the root out; a form
            // holding a panel that holds a button yields the panel, then the button.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static void Click(Form form, string button)
        {
            // Single makes the click fail unless exactly one button, at any depth, has that name.
            All(form).OfType<Button>().Single(b => b.Name == button).PerformClick();
        }

        [Fact]
        public void SelectPartyHandsBackThePickedClientsIdAndKeepsTheIdOnCancel()
        {
            using (var program = new Program())
            {
                var client = program.NewClient();

                // Once the dialog is up, this picks the client in the selection view and presses
                // OK; SelectParty below blocks until then.
                WhenShown<PartySelectView>(form =>
                {
                    All(form).OfType<PartySelectView>().Single().SelectParty(client);
                    Click(form, "btnOK");
                });
                string partyId = null;
                Assert.True(program.Host.Presenters.SelectParty(PartyKind.Person, ref partyId));
                // The id comes back in Guid's B format, the hyphenated digits inside braces.
                Assert.Equal(client.Id.ToString("B"), partyId);

                WhenShown<PartySelectView>(form => Click(form, "btnCancel"));
                // Cancel returns false and leaves the ref id as it was, still holding the earlier
                // pick.
                Assert.False(program.Host.Presenters.SelectParty(PartyKind.Person, ref partyId));
                Assert.Equal(client.Id.ToString("B"), partyId);
            }
        }

        /// <summary>
        /// The engine's side of an editor it opens: records what the host hands back.
        /// </summary>
        private sealed class EditorCallback : IEditorCallback
        {
            public readonly System.Collections.Generic.List<string> Disposed = new System.Collections.Generic.List<string>();

            /// <summary>
            /// Only the id is kept; isWorkItemValid is ignored.
            /// </summary>
            void IEditorCallback.Disposed(string id, bool isWorkItemValid)
            {
                Disposed.Add(id);
            }
        }

        [Fact]
        public void ShowEditorOpensTheEnginesCaseAndCompleteHandsTheProductBack()
        {
            using (var program = new Program())
            {
                var client = program.NewClient();
                var works = program.Host.WorkService;
                // The work item is built through the host's WorkService from a category, the
                // intermediary's code and the client's id string, the values the engine passes.
                var work = works.New(WorkKind.Quotation);
                work.SetCategory("UT_HOST_NAM");
                works.SetIntermediary(work, program.Adviser.Code);
                works.AddParty(work, client.Id.ToString());
                // The info made from the work item then gets the category, product code and the
                // one selected party that the editor is opened with.
                var info = program.Host.InteropHelpers.CreateInfo(work);
                info.Category = "UT_HOST_NAM";
                info.ProductCode = ProductCodes.id_NAM_LISP_INV02_STANDALONE;
                info.SelectedParties = new[] { client.Id.ToString() };
                var callback = new EditorCallback();

                // After ShowEditor the work item holds a single contract whose only role is the
                // client.
                program.Host.Presenters.ShowEditor(info, callback, false);
                var contract = ((WorkItem)work.Class).Contracts.Single();
                Assert.Equal(client, contract.Roles.Single().Party);

                // The ribbon is resolved under the name Controls.Ribbon and its Complete item is
                // found by name; clicking it should give the callback the contract's UniqueId once
                // and leave no EditorPresenter in the tab controller.
                program.Container.Container.Resolve<DevExpress.XtraBars.Ribbon.RibbonControl>("Controls.Ribbon").Items.Cast<DevExpress.XtraBars.BarItem>()
                    .Single(item => item.Name == "bbiComplete").PerformClick();
                Assert.Equal(new[] { contract.UniqueId }, callback.Disposed);
                Assert.Null(program.Resolve<IApplicationController>().TabController.FindPresenter<EditorPresenter>());
            }
        }

        [Fact]
        public void QueueWebSubmissionQueuesTheSavedQuoteAndRefusesAnIdThatIsNoGuid()
        {
            using (var program = new Program())
            {
                var category = CategoryInfos.Items["UT_QUOTE_NAM"];
                // Builds a quote from the category, the brand found by the category's InfoId, the
                // adviser and the container, with the only item the category offers.
                var builder = new WorkItemBuilder(category, program.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), program.Adviser, program.Container.Container);
                builder.AddItem(builder.AvailableItems.Single());
                var quote = builder.Create(null);
                quote.Description = "Retirement top-up";
                // Saved through the save command, so the quote exists before it is queued by its
                // id.
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(quote), program.Container.Container);

                // The confirmation view that QueueWebSubmission shows is closed as soon as it
                // appears, letting the call return.
                WhenShown<EvvaRex.SalesGear.Windows.Work.SubmissionQueuedView>(form => form.Close());
                program.Host.ModuleHost.QueueWebSubmission(quote.Id.ToString());

                // Exactly one submission must exist for the adviser, linked to the quote and in
                // the Queued state.
                var submission = program.Resolve<ISubmissionService>().GetAllByIntermediary(program.Adviser).Single();
                Assert.Equal(quote.Id, submission.WorkItem.Id);
                Assert.Equal(SubmissionStates.Queued, submission.State);
                // An id that does not parse as a Guid throws FormatException.
                Assert.Throws<FormatException>(() => program.Host.ModuleHost.QueueWebSubmission("5120"));
            }
        }

        [Fact]
        public void GenerateReportRunsTheNamedReportOnTheEnginesXml()
        {
            using (var program = new Program())
            {
                // Quote XML in the engine's shape: one individual client, referenced by ClientID
                // from the contract's contracting party, and one product giving term, deposit and
                // rate.
                var xml = @"<Quote><QuoteDate>2026-03-01</QuoteDate><Preparer><FirstNames>Ndapewa</FirstNames><Surname>Nghipandulwa</Surname></Preparer>
  <Clients><Client ClientType='Individual'><ClientID>1</ClientID><TitleID>0</TitleID><FirstNames>Johan</FirstNames><Surname>Smit</Surname><DOB>1970-05-04</DOB></Client></Clients>
  <Contracts><Contract><ContractingParties><ContractingParty><ClientID>1</ClientID></ContractingParty></ContractingParties>
    <Products><Product ProductCode='FIX_DEP'><Term>12</Term><MinimumDeposit>25000</MinimumDeposit><NominalRate>7.5</NominalRate></Product></Products></Contract></Contracts></Quote>";
                // The report assembly is expected beside the test binaries.
                var assembly = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvvaRex.SalesGear.Reporting.Ixbezo.dll");

                // Takes the XML, the report's type name, the assembly path and a culture name, and
                // returns RTF text.
                var rtf = program.Host.InteropHelpers.GenerateReport(xml, "EvvaRex.SalesGear.Reporting.Ixbezo.Report", assembly, "en-ZA");

                Assert.StartsWith(@"{\rtf1", rtf);
                // TitleID 0 comes out as Mr before the client's names, and a Term of 12 prints as
                // 12 months.
                Assert.Contains("Name: Mr Johan Smit", rtf);
                Assert.Contains("Selected term: 12 months", rtf);
            }
        }

        [Fact]
        public void IntermediaryAndFundServicesFindByCode()
        {
            using (var program = new Program())
            {
                // A short code is found under its six-digit form.
                var found = program.Host.IntermediaryService.FindByCode("5120");
                // The result wraps a domain object, and its Class is the very Adviser instance
                // saved at setup.
                Assert.Same(program.Adviser, ((IInterop)found).Class);

                // The Namibian once-off agreement's funds by their ILBD code.
                Assert.Equal(102, program.Host.FundService.FindByCode(101, "NMMK").Id);
                // An unknown fund code gives null rather than an exception.
                Assert.Null(program.Host.FundService.FindByCode(101, "NOPE"));
            }
        }
    }
}
