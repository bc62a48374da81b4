/*
 * Provides a small entity model, a message recorder and a container factory for the core tests.
 * Item and Owner keep their values in backing fields and send every write through SetValue. Main
 * and Items are read through GetValue, and the tests use both on a freshly resolved Owner without
 * assigning them first. Owner carries one example of each rule and state attribute kind, so the
 * validation paths can be exercised on one object graph. MessageLog keeps whatever the rules post.
 * Container.Create gives each test a fresh Unity container, and Unity builds the entities
 * themselves as unregistered concrete types.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using Unity;
using Xunit;

// The entity metadata and property maps are process-wide caches: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    // Small entities written the way the domain folders write theirs, for the tests.
    [AllowParent]
    public class Item : Entity<int>
    {
        private string _name;
        private decimal _amount;

        public virtual string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        public virtual decimal Amount
        {
            get { return _amount; }
            set { SetValue(ref _amount, value); }
        }
    }

    public class Owner : Entity<int>
    {
        private string _name;
        private int? _age;
        private DateTime _start;
        private Item _main;
        private IEntityCollection<Item> _items;
        private Owner _other;

        /// <summary>
        /// Counts calls to Initialise. Unity runs [InjectionMethod] methods each time it builds up
        /// the object, so a test can check how often an Owner was initialised.
        /// </summary>
        public int InitialiseCount;

        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            // The base call runs first, so the count only rises once the base initialisation has
            // returned without throwing.
            base.Initialise(iocContainer);
            InitialiseCount++;
        }

        [Extra("Summary")]
        public virtual string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        /// <summary>
        /// Computed on every read from Name and Age, so it needs no backing field or SetValue. For
        /// example, Name "Ann" and Age 40 give "Ann (40)". A null Age gives "Ann ()", because a
        /// null int? concatenates as an empty string.
        /// </summary>
        public virtual string Summary
        {
            get { return Name + " (" + Age + ")"; }
        }

        public virtual int? Age
        {
            get { return _age; }
            set { SetValue(ref _age, value); }
        }

        public virtual DateTime Start
        {
            get { return _start; }
            set { SetValue(ref _start, value); }
        }

        public virtual Item Main
        {
            get { return GetValue(ref _main); }
            set { SetValue(ref _main, value); }
        }

        public virtual IEntityCollection<Item> Items
        {
            get { return GetValue(ref _items); }
            set { SetValue(ref _items, value); }
        }

        [SkipIsValid]
        public virtual Owner Other
        {
            // Read straight from its field, unlike Main and Items, so it stays null until it is
            // assigned.
            get { return _other; }
            set { SetValue(ref _other, value); }
        }

        [Rule("Name")]
        public virtual void NameRule(object sender, Rule e)
        {
            // There are three outcomes, keyed on the exact Name: "bad" gives Error, "odd" gives
            // Logged, and anything else, null included, gives Success. The message is set whatever
            // the status.
            e.Status = Name == "bad" ? Status.Error : Name == "odd" ? Status.Logged : Status.Success;
            e.Message = "Name is bad";
        }

        [State("Age")]
        public virtual void AgeState(Owner sender, PropertyState e)
        {
            // Age is required only while Name is exactly "adult"; otherwise it is only applicable.
            e.State = Name == "adult" ? State.Required : State.Applicable;
        }

        [CollectionRule("Items", "Amount")]
        public virtual void ItemAmountRule(Item sender, Rule e)
        {
            // Runs once per item of Items, with that item as sender. The bound is strict, so an
            // Amount of 100 passes and 100.01 fails.
            e.Status = sender.Amount > 100 ? Status.Error : Status.Success;
            e.Message = "Amount too high";
        }

        [ChildRule("Main", "Name")]
        public virtual void MainNameRule(Item sender, Rule e)
        {
            // Runs against the Main child and fails only when that child's Name is exactly "x".
            e.Status = sender.Name == "x" ? Status.Error : Status.Success;
            e.Message = "Main name x";
        }
    }

    // Records what the rules post, as the messaging service of the windows does.
    public class MessageLog : IMessagingService
    {
        /// <summary>
        /// Public so that tests can inspect what is currently posted. As ProcessMessage shows, the
        /// list holds at most one entry per message.
        /// </summary>
        public readonly List<IMessage> Messages = new List<IMessage>();

        public void ProcessMessage(IMessage message)
        {
            // Removing first means a message posted again replaces its earlier entry instead of
            // duplicating it. A message re-posted with MessageType.None is removed and not added
            // back, so it leaves the list.
            Messages.Remove(message);
            if (message.MessageType != MessageType.None)
                Messages.Add(message);
        }

        public void RemoveMessage(IMessage message)
        {
            Messages.Remove(message);
        }

        public void RemoveMessages(object origin)
        {
            // Origin is compared with ==, which on object means reference identity, so only
            // messages from that exact instance are removed.
            Messages.RemoveAll(m => m.Origin == origin);
        }

        /// <summary>
        /// The dialog members all throw NotSupportedException, so any code path under test that
        /// tries to ask or show something fails at once.
        /// </summary>
        public bool Ask(string question) { throw new NotSupportedException(); }
        public bool Ask(string question, bool yesNo) { throw new NotSupportedException(); }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { throw new NotSupportedException(); }
        public void Show(string description) { throw new NotSupportedException(); }
        public void Show(string description, string extra) { throw new NotSupportedException(); }
        public void Show(string description, MessageType messageType) { throw new NotSupportedException(); }
        public void Show(string description, string extra, MessageType messageType) { throw new NotSupportedException(); }
        public void Show(Exception e) { throw new NotSupportedException(); }
        public ConfirmResult Confirm(string question, params object[] args) { throw new NotSupportedException(); }
        public int Choose(string description, params string[] options) { throw new NotSupportedException(); }
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { throw new NotSupportedException(); }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { throw new NotSupportedException(); }
    }

    public static class Container
    {
        /// <summary>
        /// Each call builds a separate container, so registrations and singletons never carry over
        /// between tests. Only IDateTimeService needs a mapping.
        /// </summary>
        public static IUnityContainer Create()
        {
            var container = new UnityContainer();
            container.RegisterType<IDateTimeService, DateTimeService>();
            return container;
        }
    }
}
