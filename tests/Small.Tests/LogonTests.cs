/*
 * Drives the log-on command with two hand-made fakes: one for the dialogs the command opens and
 * one for the advisers stored on the machine. The dialog fake records which presenter each modal
 * call named and answers with the flags the test chose. The adviser fake hands back a bag the test
 * fills. For each mix of stored adviser and user answers, the theory checks which dialogs ran, the
 * command's response, the adviser and user mode left in the UI context, and whether an adviser was
 * refreshed.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Process.Intermediary;
using EvvaRex.SalesGear.Reference.Shared;
using Xunit;
using Adviser = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;

namespace Small.Tests
{
    // The user's answers to the two dialogs of the log-on, recording which ran.
    public class FakeDialogs : IApplicationController
    {
        /// <summary>
        /// Names of the presenter types passed to either modal call, in call order; the test joins
        /// them with spaces to compare.
        /// </summary>
        public readonly List<string> Ran = new List<string>();
        /// <summary>
        /// Create answers the subject dialog and Logon answers the log-on dialog; both default to
        /// false, which acts as a cancel.
        /// </summary>
        public bool Create, Logon;
        /// <summary>
        /// The adviser the fake log-on dialog hands back when Logon is true.
        /// </summary>
        public Adviser Chosen;

        /// <summary>
        /// Acts as the new-adviser dialog; the subject is ignored and the answer is just Create.
        /// </summary>
        public bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            Ran.Add(typeof(TPresenter).Name);
            return Create;
        }

        public bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild = false) where TPresenter : IModalPresenter<TResult>
        {
            Ran.Add(typeof(TPresenter).Name);
            // The cast goes through object because a type parameter can't be cast straight to a
            // class; a result of any other type throws InvalidCastException here.
            var parameters = (LogonParameters)(object)result;
            // Only an accepted log-on writes the adviser and the user mode into the parameters; a
            // cancelled one leaves them untouched.
            if (Logon) { parameters.Intermediary = Chosen; parameters.UserMode = UserModes._1; }
            return Logon;
        }

        /// <summary>
        /// Every other member throws, so any call the command makes beyond the two modal runs fails
        /// the test at once.
        /// </summary>
        public IEnumerable<IPresenter> FindPresenters(object subject) => throw new NotSupportedException();
        public ITabController TabController => throw new NotSupportedException();
        public ISideBarController SideBarController => throw new NotSupportedException();
        public bool RunModal<TPresenter>() where TPresenter : IModalPresenter => throw new NotSupportedException();
        public TPresenter Run<TPresenter>() where TPresenter : IPresenter => throw new NotSupportedException();
        public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter => throw new NotSupportedException();
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter => throw new NotSupportedException();
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class => throw new NotSupportedException();
        public IPresenter Run(Type presenterType) => throw new NotSupportedException();
        public TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class => throw new NotSupportedException();
        public ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class => throw new NotSupportedException();
        public ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon) where TSubject : class => throw new NotSupportedException();
        public bool RunModal<TSubject>(TSubject subject) where TSubject : class => throw new NotSupportedException();
        public bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class => throw new NotSupportedException();
        public void ResetRibbon() => throw new NotSupportedException();
        /// <summary>
        /// Paused is the one plain property, so reading or setting it never throws.
        /// </summary>
        public bool Paused { get; set; }
        public IPresenter ActiveTabbedPresenter => throw new NotSupportedException();
    }

    // The advisers stored on this machine.
    public class FakeAdvisers : IIntermediaryService
    {
        /// <summary>
        /// Backs GetAll; the test adds one adviser here to stand for an adviser already saved on
        /// the machine.
        /// </summary>
        public readonly BindingBag<Adviser> Stored = new BindingBag<Adviser>();
        /// <summary>
        /// Every adviser passed to Refresh, kept so that the test can count the refreshes.
        /// </summary>
        public readonly List<Adviser> Refreshed = new List<Adviser>();

        public Adviser NewIntermediary() => new Adviser();
        /// <summary>
        /// The filter arguments are ignored, and every call returns the same bag.
        /// </summary>
        public IEntityCollection<Adviser> GetAll(bool excludeStaff, params Territory[] territories) => Stored;
        public void Refresh(Adviser entity) => Refreshed.Add(entity);

        public IEntityCollection<SalesOffice> SalesOffices => throw new NotSupportedException();
        public IEntityCollection<Person> People => throw new NotSupportedException();
        public SalesOffice NewSalesOffice() => throw new NotSupportedException();
        public Adviser GetByCode(string code) => throw new NotSupportedException();
        public void Update(Adviser entity) => throw new NotSupportedException();
        public void SaveChanges(Adviser entity) => throw new NotSupportedException();
        public void SaveChanges(Adviser entity, bool atomic) => throw new NotSupportedException();
        public void SaveChanges(IList<Adviser> entities, bool atomic) => throw new NotSupportedException();
        public Response Delete(Adviser entity) => throw new NotSupportedException();
        public IList<Adviser> GetAll() => throw new NotSupportedException();
        public Adviser GetById(Guid id) => throw new NotSupportedException();
        public Adviser GetById(Guid id, bool shouldLock) => throw new NotSupportedException();
    }

    public class LogonTests
    {
        // With no adviser stored the new-adviser dialog comes first; the log-on runs only once one exists.
        [Theory]
        // A cancelled creation leaves the context as it was; a cancelled log-on clears it.
        [InlineData(false, false, false, "IntermediaryPresenter", "previous")]
        [InlineData(false, true, true, "IntermediaryPresenter LogonPresenter", "chosen")]
        [InlineData(true, false, false, "LogonPresenter", "none")]
        [InlineData(true, false, true, "LogonPresenter", "chosen")]
        public void LogonCreatesTheFirstAdviserThenSignsOn(bool stored, bool create, bool logon, string ran, string signedOn)
        {
            var advisers = new FakeAdvisers();
            if (stored) advisers.Stored.Add(new Adviser());
            // Chosen is a new adviser distinct from previous, so Assert.Same can tell which of the
            // two the context ends up holding.
            var dialogs = new FakeDialogs { Create = create, Logon = logon, Chosen = new Adviser() };
            var previous = new Adviser();
            var context = new UIContext();
            // The context starts with a previous adviser so that the cases can tell whether a
            // cancel keeps it or clears it.
            context.SetContext(previous);

            var response = new LogonIntermediaryCommand(advisers, dialogs, context).Execute();

            Assert.Equal(ran, string.Join(" ", dialogs.Ran));
            // Success follows only an accepted log-on. For example, stored=false, create=true,
            // logon=true runs both dialogs and succeeds, while a cancelled creation never reaches
            // the log-on and returns Error.
            Assert.Equal(logon ? Response.Success : Response.Error, response);
            Assert.Same(signedOn == "chosen" ? dialogs.Chosen : signedOn == "previous" ? previous : null, context.GetContext<Adviser>());
            // A user mode is set only after an accepted log-on, and it is then the _1 the fake
            // wrote.
            Assert.Equal(logon ? UserModes._1 : null, context.GetContext<UserMode>());
            // Exactly one refresh follows a successful log-on, and none follows a cancelled one.
            Assert.Equal(logon ? 1 : 0, advisers.Refreshed.Count);
        }
    }
}
