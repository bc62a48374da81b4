/*
 * Exercises the entity base classes through test entities resolved from a Unity container.
 * EntityCoreTests covers change notification, clamping, parent links and bubbling. RulesTests
 * covers the rules declared by attributes. Changes records each name raised by PropertyChanged in
 * order, so a test can check both which notifications fired and that repeats were suppressed. The
 * rules tests set properties, then compare IsValid and the messages sent to a MessageLog with what
 * the rules should give.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Validation;
using Unity;
using Xunit;

namespace Core.Tests
{
    // EntityCore: SetValue (through the ActiveSharp stand-in), clamping, parents, change bubbling.
    public class EntityCoreTests
    {
        /// <summary>
        /// The handler stays attached, so the list keeps filling as later assignments run; call it
        /// before the changes under test.
        /// </summary>
        private static List<string> Changes(EntityCore entity)
        {
            var names = new List<string>();
            ((INotifyPropertyChanged)entity).PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void ResolvedEntityIsInitialisedOnce()
        {
            // Resolving through the container should run initialisation exactly once and already
            // have created the Main child.
            var owner = Container.Create().Resolve<Owner>();

            Assert.Equal(1, owner.InitialiseCount);
            Assert.NotNull(owner.Main);
        }

        [Fact]
        public void SetValueNotifiesPropertyAndExtras()
        {
            var owner = Container.Create().Resolve<Owner>();
            var changes = Changes(owner);

            // The second identical assignment raises nothing, so only Name and the dependent
            // Summary appear, once each.
            owner.Name = "Ann";
            owner.Name = "Ann";

            Assert.Equal(new[] { "Name", "Summary" }, changes);
        }

        [Fact]
        public void SetValueOfUnmappedFieldFails()
        {
            Assert.Throws<ArgumentException>(() => new Unmapped().Set());
        }

        /// <summary>
        /// SetValue is called from an ordinary method rather than a property setter, and the test
        /// expects ArgumentException.
        /// </summary>
        private class Unmapped : Entity<int>
        {
            private string _loose;

            public void Set()
            {
                SetValue(ref _loose, "x");
            }
        }

        /// <summary>
        /// A generic entity: SetValue must find _value in a closed generic type and raise the
        /// property's name, Value.
        /// </summary>
        private class Holder<T> : Entity<int>
        {
            private T _value;

            public T Value
            {
                get { return _value; }
                set { SetValue(ref _value, value); }
            }
        }

        [Fact]
        public void SetValueFindsFieldOfGenericEntity()
        {
            var holder = new Holder<string>();
            var changes = Changes(holder);

            holder.Value = "v";

            Assert.Equal(new[] { "Value" }, changes);
        }

        [Fact]
        public void AmountsAndDatesAreClamped()
        {
            var item = new Item();
            var owner = Container.Create().Resolve<Owner>();

            // A negative amount clamps to 0 and one above the limit to MaxValueAllowed. A date 300
            // years back becomes MinDateAllowed, and an age of 0 becomes null.
            item.Amount = -5;
            Assert.Equal(0, item.Amount);
            item.Amount = 123456789.5m;
            Assert.Equal(EntityCore.MaxValueAllowed, item.Amount);
            owner.Start = DateTime.Today.AddYears(-300);
            Assert.Equal(EntityCore.MinDateAllowed, owner.Start);
            owner.Age = 0;
            Assert.Null(owner.Age);
        }

        [Fact]
        public void ChildGetsParentAndBubblesChanges()
        {
            var owner = Container.Create().Resolve<Owner>();
            var changes = Changes(owner);

            // A change inside the child is raised on the owner with the child's property name as a
            // prefix, and the child can reach its owner through GetParent.
            owner.Main.Name = "m";

            Assert.Same(owner, owner.Main.GetParent<Owner>());
            Assert.Contains("Main.Name", changes);
        }

        [Fact]
        public void CollectionChangesBubbleAsItem()
        {
            var owner = Container.Create().Resolve<Owner>();
            var changes = Changes(owner);
            var item = new Item();

            // Adding to the collection sets the item's parent and raises Items.Item on the owner.
            owner.Items.Add(item);

            Assert.Same(owner, item.GetParent<Owner>());
            Assert.Contains("Items.Item", changes);
        }
    }

    // Rules built from the Rule/State/ChildRule/CollectionRule attributes.
    public class RulesTests
    {
        /// <summary>
        /// "odd" passes IsValid(false) but fails IsValid(), so the flag changes the outcome for
        /// that rule.
        /// </summary>
        [Theory]
        [InlineData("good", true, true)]
        [InlineData("bad", false, false)]
        [InlineData("odd", true, false)]
        public void PropertyRuleDecidesValidity(string name, bool validWithoutLogged, bool valid)
        {
            var owner = Container.Create().Resolve<Owner>();

            owner.Name = name;

            Assert.Equal(validWithoutLogged, owner.IsValid(false));
            Assert.Equal(valid, owner.IsValid());
        }

        [Fact]
        public void RuleMessagesGoToTheMessagingService()
        {
            var owner = Container.Create().Resolve<Owner>();
            var log = new MessageLog();
            owner.Rules.MessagingService = log;

            // The failing rule posts exactly one message, and a passing value removes it again.
            owner.Name = "bad";
            Assert.Equal("Name is bad", log.Messages.Single().Description);

            owner.Name = "good";
            Assert.Empty(log.Messages);
        }

        [Fact]
        public void RequiredStateNeedsAValue()
        {
            var owner = Container.Create().Resolve<Owner>();
            var log = new MessageLog();
            var info = new PropertyStateInfo();
            owner.Rules.MessagingService = log;

            // A name of "adult" makes Age required. GetInfo then reports State.Required, a message
            // is posted, and the owner stays invalid until Age has a value.
            owner.Name = "adult";
            ((IPropertyStateInfo)owner).GetInfo("Age", info);

            Assert.Equal(State.Required, info.State);
            Assert.Equal("Age is required.", log.Messages.Single().Description);
            Assert.False(owner.IsValid());
            owner.Age = 30;
            Assert.True(owner.IsValid());
        }

        [Fact]
        public void CollectionRuleRunsOnItemChanges()
        {
            var owner = Container.Create().Resolve<Owner>();
            var item = new Item();
            owner.Items.Add(item);

            // Changing the item alone re-runs the owner's collection rule: 500 fails it and 5
            // passes.
            item.Amount = 500;
            Assert.False(owner.IsValid());

            item.Amount = 5;
            Assert.True(owner.IsValid());
        }

        [Fact]
        public void ChildRuleRunsOnTheChild()
        {
            var owner = Container.Create().Resolve<Owner>();

            // A child value of "x" breaks the child's rule, which makes the owner invalid.
            owner.Main.Name = "x";

            Assert.False(owner.IsValid());
        }

        [Fact]
        public void SkipIsValidPropertyIsNotChecked()
        {
            var container = Container.Create();
            var owner = container.Resolve<Owner>();

            // The owner's check skips Other, even though Other is invalid on its own.
            owner.Other = container.Resolve<Owner>();
            owner.Other.Name = "bad";

            Assert.True(owner.IsValid());
            Assert.False(owner.Other.IsValid());
        }

        [Fact]
        public void SkipRulesStopsValidation()
        {
            var owner = Container.Create().Resolve<Owner>();

            // With SkipRules set before the change, "bad" is not flagged.
            owner.SkipRules = true;
            owner.Name = "bad";

            Assert.True(owner.IsValid());
        }
    }
}
