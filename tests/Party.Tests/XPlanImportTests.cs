/*
 * Import tests for the XPlan source. With a password in Clients, fetching a client by external id
 * imports it along with its contact number, email address, address and partner, and the row read
 * back from storage holds the imported fields. Without one, the fetch throws the plugin's logon
 * error and nothing is stored.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using Xunit;

namespace Party.Tests
{
    public class XPlanImportTests
    {
        [Fact]
        public void ClientIsImportedFromXPlanIntoTheProgramsClients()
        {
            using (var clients = new Clients("secret"))
            {
                // The partner is fetched first, so the relationship imported with 2001 must point
                // to this same object.
                var partnerImported = clients.Service.GetByExternalId<Person>("XPlan", "2002", true);
                var person = clients.Service.GetByExternalId<Person>("XPlan", "2001", true);

                Assert.Equal("0825550101", person.ContactNumbers.Single().Number);
                Assert.Equal("john.smith@example.com", person.EmailAddresses.Single().Address);
                Assert.Equal("Rondebosch", person.Addresses.Single().SuburbString);
                var partner = person.Relationships.Single();
                Assert.Equal(RelationshipTypes.Partner, partner.Type);
                Assert.Same(partnerImported, partner.RelatedParty);
                var stored = clients.Stored("2001");
                Assert.Equal("Smith", stored.Surname);
                // The first names keep the trailing space as imported.
                Assert.Equal("John Peter ", stored.FirstNames);
                Assert.Equal(new DateTime(1970, 3, 15), stored.DateOfBirth);
                Assert.Equal(Genders.Male, stored.Gender);
                Assert.Equal("7003155000083", stored.IDNumber);
                Assert.Equal(50000m, stored.MonthlyIncome);
            }
        }

        [Fact]
        public void IntermediaryWithoutXPlanPasswordGetsThePluginsLogonErrorAndNothingIsImported()
        {
            using (var clients = new Clients(null))
            {
                // Assert.Throws requires exactly System.Exception, not a subclass.
                var error = Assert.Throws<Exception>(() => clients.Service.GetByExternalId<Person>("XPlan", "2001", true));

                Assert.StartsWith("XPlan login failed", error.Message);
                Assert.Null(clients.Stored("2001"));
            }
        }
    }
}
