/*
 * Runs the party service against a new database for each test, built and disposed by Domain:
 * parties come from New, are stored by SaveChanges and are read back only after Forget empties the
 * session, so what is asserted is what the database holds. Besides saving, finding and deleting
 * persons and institutions, the tests check a missing surname's Required state, a contact number's
 * stored form and a delete refused over a relationship. The last two tests need no database.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Validation;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Domain.Tests
{
    public class PartyTests
    {
        /// <summary>
        /// First names and birth date are the same for every person made here, so FindPerson needs
        /// only the surname to vary; a null surname is allowed and gives the invalid person of the
        /// required-field test.
        /// </summary>
        private static Person NewPerson(IPartyService service, string surname)
        {
            var person = service.New<Person>();
            person.Surname = surname;
            person.FirstNames = "Anna Maria";
            person.DateOfBirth = new DateTime(1980, 5, 1);
            return person;
        }

        [Fact]
        public void PersonAndInstitutionAreSavedFoundAndDeleted()
        {
            using (var domain = new Domain())
            {
                var person = NewPerson(domain.Parties, "Botha");
                var institution = domain.Parties.New<Institution>();
                institution.LegalName = "Botha Holdings";
                domain.Parties.SaveChanges(person);
                domain.Parties.SaveChanges(institution);
                domain.Forget();

                Assert.Equal("Botha", ((Person)domain.Parties.GetById(person.Id)).Surname);
                Assert.Equal(person.Id, domain.Parties.FindPerson("Botha", "Anna Maria", new DateTime(1980, 5, 1)).Id);
                Assert.Equal("Botha Holdings", domain.Parties.FindInstitution("Botha Holdings", null).LegalName);

                // Delete gets parties freshly loaded by id and reports its outcome in a response
                // rather than by throwing. The empty GetAll after the second Forget relies on the
                // new database holding no other parties.
                Assert.Equal(Status.Success, domain.Parties.Delete(domain.Parties.GetById(person.Id)).State);
                Assert.Equal(Status.Success, domain.Parties.Delete(domain.Parties.GetById(institution.Id)).State);
                domain.Forget();
                Assert.Empty(domain.Parties.GetAll());
            }
        }

        [Fact]
        public void PersonWithoutSurnameIsRefusedWithTheRequiredMessage()
        {
            using (var domain = new Domain())
            {
                var person = NewPerson(domain.Parties, null);
                var info = new PropertyStateInfo();
                ((IPropertyStateInfo)person).GetInfo("Surname", info);

                Assert.False(person.IsValid());
                // HasFlag lets Surname carry other flags beside Required, while Language's state
                // below must be Required and nothing else.
                Assert.True(info.State.HasFlag(State.Required));
                Assert.Equal("This field is required.", info.Message);

                // The language is required and stays editable.
                var language = new PropertyStateInfo();
                ((IPropertyStateInfo)person).GetInfo("Language", language);
                Assert.Equal(State.Required, language.State);
            }
        }

        [Fact]
        public void PersonIsSavedWithAnAddressAndAContactNumber()
        {
            using (var domain = new Domain())
            {
                // Addresses and numbers are checked by the program's contact-point validation (018) behind its waiting service (019).
                domain.Container.RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())
                    .RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()));
                var person = NewPerson(domain.Parties, "Nel");
                person.AddAddress(AddressSubTypes.Physical, "1 Main Road", null, null, "Sea Point", "Cape Town", null, "8005");
                person.AddContactNumber(ContactNumberTypes.Home, "27", "+27 21 555 1234");
                domain.Parties.SaveChanges(person);
                domain.Forget();

                var found = domain.Parties.GetById(person.Id);
                Assert.Equal("1 Main Road", found.Addresses.Single().Line1);
                // Given with country code 27 as "+27 21 555 1234", the number comes back in local
                // form, 0 in place of +27 and without spaces.
                Assert.Equal("0215551234", found.ContactNumbers.Single().Number);
            }
        }

        [Fact]
        public void PartyAnotherIsRelatedToIsNotDeleted()
        {
            using (var domain = new Domain())
            {
                var person = NewPerson(domain.Parties, "Dlamini");
                var institution = domain.Parties.New<Institution>();
                institution.LegalName = "Dlamini Trust";
                var relationship = domain.Container.Resolve<Relationship>();
                institution.Relationships.Add(relationship);
                relationship.RelatedParty = person;
                relationship.Type = RelationshipTypes.Items.ItemByIndex(0);
                domain.Parties.SaveChanges(person);
                domain.Parties.SaveChanges(institution);

                // Delete is called on the person still held in the session and answers with an
                // Error response, not an exception. After Forget the person is still found by id,
                // so the refusal left the stored row in place.
                var response = domain.Parties.Delete(person);

                Assert.Equal(Status.Error, response.State);
                Assert.Contains("relationships with other clients", response.Messages.ToString());
                domain.Forget();
                Assert.NotNull(domain.Parties.GetById(person.Id));
            }
        }

        [Fact]
        public void RatedTaxCountriesAreFoundByTheirUnderscoreKeys()
        {
            // Keys are a country code followed by the rate, with an underscore for the decimal
            // point: MYS05_00 gives "05.00", keeping the leading zero, and one country can be
            // listed at more than one rate.
            Assert.Equal("15.00", SARSCountries.Items["ITA15_00"].Rate);
            Assert.Equal("05.00", SARSCountries.Items["MYS05_00"].Rate);
            Assert.Equal("10.00", SARSCountries.Items["MYS10_00"].Rate);
        }

        [Fact]
        public void EveryCountryOfIssueShortcutFindsItsCountry()
        {
            // Each public static CountryOfIssue property is read by reflection; the assert
            // collects the names of those giving null, so a failure names every broken shortcut at
            // once.
            var shortcuts = typeof(CountriesOfIssue).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(CountryOfIssue));
            Assert.Empty(shortcuts.Where(p => p.GetValue(null, null) == null).Select(p => p.Name));
            Assert.Equal("Vatican City State (Holy See)", CountriesOfIssue.VAT.ToString());
        }
    }
}
