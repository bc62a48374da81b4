using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.RiskAdvice;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace RiskScreens.Tests
{
    /// <summary>
    /// A key-person need of a work item's risk advice (the business being its advice client), with two business owners
    /// and one owner's child as the work item's parties, shown in the participant screen through its presenter as the
    /// program (026) wires them. The advice reference data has no mapping yet: the need info is filled here.
    /// </summary>
    public sealed class ParticipantScreenTests : IDisposable
    {
        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        private readonly List<string> _shown = new List<string>();
        private readonly Form _mainForm = new Form();
        private readonly KeyPersonNeed _need;

        public ParticipantScreenTests()
        {
            var container = _domain.Container;
            var ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            container.RegisterFactory<IWorkProvider>("Interop", c => null)
                .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IMessagingService>(new Messages(_shown))
                .RegisterInstance<IWaitingService>(new WaitingService(new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar(),
                    new DevExpress.XtraBars.BarStaticItem(), new DevExpress.XtraBars.BarEditItem(), ribbon))
                .RegisterInstance("Controls.Ribbon", ribbon)
                .RegisterInstance("Sites.MainForm", _mainForm)
                .RegisterType<IParticipantView, ParticipantView>();

            var info = new RiskNeedInfo();
            Set(info, "ParticipantMinAge", 18);
            Set(info, "ParticipantMaxAge", 65);
            Set(info, "ParticipantGridName", "Business owner");
            info.InfoType = "KeyPerson";

            var workItem = container.Resolve<WorkItem>();
            var advice = container.Resolve<RiskAdviceItem>();
            advice.DateOfEntry = new DateTime(2026, 1, 1);
            workItem.AdviceCollection.Add(advice);
            _need = container.Resolve<KeyPersonNeed>();
            ((Need)_need).Info = info;
            advice.Needs.Add(_need);
            _need.SolutionStructure = SolutionStructurePreferences.Standard;
            _need.Rules.MessagingService = container.Resolve<IMessagingService>();

            foreach (var party in new[] { Person("Anna", 1980, Titles.Mrs), Person("Ben", 1975, Titles.Mr), Person("Carla", 2015, Titles.Miss) })
                workItem.Parties.Add(party);
            // The key person need takes the advice client, its first role, as the business.
            var business = _domain.Parties.New<Institution>();
            business.LegalName = "Venter Holdings";
            advice.Roles.Add(new Role { Party = business });
            _need.AddParticipant(workItem.Parties[0]);
            _need.AddParticipant(workItem.Parties[1]);
            _mainForm.Show();
        }

        private static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value, null);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private Person Person(string name, int born, Title title)
        {
            var person = _domain.Parties.New<Person>();
            person.FirstNames = name;
            person.Surname = "Venter";
            person.Title = title;
            person.DateOfBirth = new DateTime(born, 3, 1);
            person.MonthlyIncome = 10000;
            person.Occupation = new OccupationInfo { Id = "DIRECTOR" };
            return person;
        }

        [Fact]
        public void TheWorkItemsPartiesAreListedWithTheParticipantsTickedAndAnUnderAgeOneIsRefused()
        {
            var presenter = _domain.Container.Resolve<IApplicationController>()
                .Run<ParticipantPresenter<KeyPersonNeed>, KeyPersonNeed>(_need, RibbonMode.None);
            var view = (ParticipantView)presenter.View;
            _mainForm.Controls.Add(view);
            var grid = All(view).OfType<ExGridControl>().Single(c => c.Name == "grdParticipants");
            var rows = (ExGridView)grid.MainView;

            Assert.Equal("Business owner", rows.Columns["Description"].Caption);
            Func<IEnumerable<string>> ticked = () => Enumerable.Range(0, rows.DataRowCount)
                .Select(i => (SparseEntry<Participant, PartyCore>)rows.GetRow(i)).Where(row => row.Selected).Select(row => row.Description);
            Assert.Equal(3, rows.DataRowCount);
            Assert.Equal(new[] { "Venter, Mrs A", "Venter, Mr B" }, ticked());

            // Ticking the child: the need refuses her age and says so; she stays unticked.
            rows.SetRowCellValue(2, "Selected", true);
            Assert.Contains("Miss C Venter", _shown.Single());
            Assert.Equal(2, _need.Participants.Count);
            Assert.Equal(new[] { "Venter, Mrs A", "Venter, Mr B" }, ticked());
        }

        public void Dispose()
        {
            _mainForm.Dispose();
            _domain.Dispose();
        }
    }

    // The user's side of the message dialogs: records what was shown (not the rule messages of the message pane).
    public class Messages : IMessagingService
    {
        private readonly List<string> _shown;
        public Messages(List<string> shown) { _shown = shown; }

        public bool Ask(string question) { return false; }
        public bool Ask(string question, bool yesNo) { return false; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { return false; }
        public void Show(string description) { _shown.Add(description); }
        public void Show(string description, string extra) { _shown.Add(description); }
        public void Show(string description, MessageType messageType) { _shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { _shown.Add(description); }
        public void Show(Exception e) { _shown.Add(e.Message); }
        public ConfirmResult Confirm(string question, params object[] args) { return ConfirmResult.Cancel; }
        public int Choose(string description, params string[] options) { return 0; }
        public void ProcessMessage(IMessage message) { }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { return false; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }
}
