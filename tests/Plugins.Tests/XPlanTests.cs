/*
 * Checks importing a client from an external system through the plugin service. The client and its
 * contact, address, banking and partner details must arrive in the program's store. The adviser's
 * client list must hold the expected external ids. A missing password for the external system must
 * fail with the plugin's own exception before anything is stored. The Clients fixture gets the
 * password the plugin logs in with, or null to leave it unset.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Plugin.XPlan.Exceptions;
using Xunit;

namespace Plugins.Tests
{
    public class XPlanTests
    {
        [Fact]
        public void ClientIsImportedFromXPlanIntoTheProgramsClients()
        {
            using (var clients = new Clients("secret"))
            {
                // The partner is among the program's clients already: the import links the client to it.
                var partner = clients.Service.GetByExternalId<Person>("XPlan", "2002", true);
                // The call's result is ignored; the imported client's details are read back from
                // the store instead.
                clients.Service.GetByExternalId<Person>("XPlan", "2001", true);

                var person = clients.Stored("XPlan", "2001");
                Assert.Equal("Smith", person.Surname);
                Assert.Equal("John Peter ", person.FirstNames);
                Assert.Equal(new DateTime(1970, 3, 15), person.DateOfBirth);
                Assert.Equal(Genders.Male, person.Gender);
                Assert.Equal("7003155000083", person.IDNumber);
                Assert.Equal(50000m, person.MonthlyIncome);
                Assert.Equal("0825550101", person.ContactNumbers.Single().Number);
                Assert.Equal("john.smith@example.com", person.EmailAddresses.Single().Address);
                Assert.Equal("Rondebosch", person.Addresses.Single().SuburbString);
                Assert.Equal("071234567", person.BankingDetailsList.Single().AccountNumber);
                var relationship = person.Relationships.Single();
                Assert.Equal(RelationshipTypes.Partner, relationship.Type);
                // The relationship points at the partner imported just before, not at a fresh
                // copy: the Id is the same.
                Assert.Equal(partner.Id, relationship.RelatedParty.Id);
                Assert.Equal("7207040100086", ((Person)relationship.RelatedParty).IDNumber);
            }
        }

        [Fact]
        public void ClientListHoldsOnlyTheAdvisersClients()
        {
            using (var clients = new Clients("secret"))
            {
                // The service is built straight from the plugin's ProxyPlugin, which resolves it
                // from the fixture's container, rather than going through the shared service.
                var service = new EvvaRex.SalesGear.Plugin.XPlan.ProxyPlugin().Resolve(clients.Container);

                var listed = service.GetAll<Person>();

                Assert.Equal(new[] { "2001", "2002" }, listed.Select(p => p.ExternalId).OrderBy(id => id));
                Assert.Equal("Jane", listed.Single(p => p.ExternalId == "2002").FirstNames);
            }
        }

        [Fact]
        public void IntermediaryWithoutXPlanPasswordGetsThePluginsLoginErrorAndNothingIsImported()
        {
            using (var clients = new Clients(null))
            {
                var error = Assert.Throws<XplanInterfaceException>(() => clients.Service.GetByExternalId<Person>("XPlan", "2001", true));

                // The exception carries the plugin's login message, and the failed import leaves
                // no client stored under that external id.
                Assert.Equal("XPlan login failed.", error.Message);
                Assert.Null(clients.Stored("XPlan", "2001"));
            }
        }
    }
}
