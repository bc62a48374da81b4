/*
 * Tests the layer that exposes domain parties through interfaces. PartyServiceInterop creates,
 * saves and finds parties over a test Domain. DynamicInterfaceWrapper.GetWrapper builds at run
 * time a type that implements an interface over an instance of a class: it forwards members, turns
 * reference objects into ids and nullables into plain values, and refuses a class that lacks a
 * member. The last two tests inspect the generated type by reflection, checking its IL size and
 * its event accessors, using the small interface and class pairs at the end.
 */
using System;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;
using Xunit;

namespace Interop.Tests
{
    public class InteropTests
    {
        [Fact]
        public void PersonMadeThroughTheInteropIsSavedAndFound()
        {
            using (var domain = new Domain.Tests.Domain())
            {
                var service = new PartyServiceInterop(domain.Parties);
                // The party comes back as an interop object, and the cast to IPersonInterop
                // reaches the person inside it; Save then stores the changes made to that person.
                var party = service.NewParty(PartyKind.Person);
                var person = ((IPersonInterop)party).This;
                person.Surname = "Botha";
                person.FirstNames = "Anna Maria";
                person.DateOfBirth = new DateTime(1980, 5, 1);
                person.Title = Titles.id_Mrs;
                service.Save(party);
                // Forgetting the domain's loaded objects makes the searches below read the store
                // rather than return the instance just built.
                domain.Forget();

                var found = service.FindPerson("Botha", "Anna Maria", new DateTime(1980, 5, 1));
                Assert.Equal(party.Id, ((IPartyCoreInterop)found).Id);
                Assert.Equal(Titles.id_Mrs, found.This.Title);
                // Gender is never set here, so the test expects it to follow from the saved title.
                Assert.Equal(Genders.id_Female, found.This.Gender);
                // Lookup by the id as a string gives back the person-specific interop type.
                Assert.IsType<PersonInterop>(service.FindById(party.Id.ToString()));
                // Every given value must match in full: a first-names value shorter than the saved
                // one finds nothing.
                Assert.Null(service.FindPerson("Botha", "Anna", new DateTime(1980, 5, 1)));
            }
        }

        [Fact]
        public void WrapperConvertsReferenceObjectsAndNullablesAndRefusesWhatTheClassLacks()
        {
            using (var domain = new Domain.Tests.Domain())
            {
                var person = domain.Parties.New<Person>();
                var wrapper = DynamicInterfaceWrapper.GetWrapper<IPerson, Person>(person);

                // The interface deals in ids while the class holds the reference item, so the
                // setter looks the item up by id and the getter turns it back into the id.
                wrapper.Education = EducationStatuses.id_DiplomaOrDegree;
                Assert.Same(EducationStatuses.Items[EducationStatuses.id_DiplomaOrDegree], person.Education);
                Assert.Equal(EducationStatuses.id_DiplomaOrDegree, wrapper.Education);
                Assert.Null(wrapper.Suffix);
                // An unset date reads as default(DateTime) through the wrapper, and a date set on
                // the wrapper reaches the class.
                Assert.Equal(default(DateTime), wrapper.DateOfIssue);
                wrapper.DateOfIssue = new DateTime(2010, 1, 1);
                Assert.Equal(new DateTime(2010, 1, 1), person.DateOfIssue);

                var tax = DynamicInterfaceWrapper.GetWrapper<ITax, Tax>(person.Tax);
                Assert.Equal(0, tax.TaxOffice);

                // Institution lacks members of IPerson, so building the wrapper throws instead of
                // producing a partial type.
                Assert.ThrowsAny<Exception>(() => DynamicInterfaceWrapper.GetWrapper<IPerson, Institution>(domain.Parties.New<Institution>()));
            }
        }

        [Fact]
        public void WrapperEmitsOneByteOperandsForItsShortFormOpcodes()
        {
            // Join has four parameters, so the fourth argument needs ldarg.s, because the one-byte
            // ldarg forms stop at the third.
            var wrapper = DynamicInterfaceWrapper.GetWrapper<IFourArguments, FourArguments>(new FourArguments());
            // The 19 bytes checked below add up as 1 for ldarg.0, 5 for ldfld, 3 for ldarg.1 to
            // ldarg.3, 2 for ldarg.s with its one-byte operand, 5 for callvirt, and 1 each for
            // stloc.0, ldloc.0 and ret.
            Assert.Equal("abcd", wrapper.Join("a", "b", "c", "d"));
            // The class returns a null int?, which the wrapper turns into 0. The 22 bytes of
            // get_Count are 1+5+5+1, then 2 for ldloca.s with its one-byte index, then 5 for call
            // and 3 for stloc.0, ldloc.0 and ret.
            Assert.Equal(0, wrapper.Count);
            // ldarg.0, ldfld, ldarg.1-3, ldarg.s 4, callvirt, stloc.0, ldloc.0, ret
            Assert.Equal(19, wrapper.GetType().GetMethod("Join").GetMethodBody().GetILAsByteArray().Length);
            // ldarg.0, ldfld, callvirt, stloc.1, ldloca.s 1, call, stloc.0, ldloc.0, ret
            Assert.Equal(22, wrapper.GetType().GetMethod("get_Count").GetMethodBody().GetILAsByteArray().Length);
        }

        [Fact]
        public void WrapperOfAnInterfaceWithAnEventAddsAndRemovesHandlersOnTheClass()
        {
            var source = new Changing();
            var wrapper = DynamicInterfaceWrapper.GetWrapper<IChanging, Changing>(source);
            int raised = 0;
            EventHandler handler = (sender, e) => raised++;
            // The handler runs on the first Change but not after its removal, so raised ends at 1.
            wrapper.Changed += handler;
            source.Change();
            wrapper.Changed -= handler;
            source.Change();
            Assert.Equal(1, raised);
            // One add and one remove method, those of the event.
            Assert.Single(wrapper.GetType().GetMethods(), m => m.Name == "add_Changed");
            Assert.Single(wrapper.GetType().GetMethods(), m => m.Name == "remove_Changed");
        }
    }

    public interface IChanging
    {
        event EventHandler Changed;
    }

    public class Changing
    {
        public event EventHandler Changed;
        /// <summary>
        /// Raises only while a handler is attached, which is why the second Change does nothing.
        /// </summary>
        public void Change() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public interface IFourArguments
    {
        string Join(string a, string b, string c, string d);
        int Count { get; }
    }

    public class FourArguments
    {
        public string Join(string a, string b, string c, string d) { return a + b + c + d; }
        /// <summary>
        /// A nullable with no value: the case the wrapper maps to the interface's plain int.
        /// </summary>
        public int? Count { get { return null; } }
    }
}
