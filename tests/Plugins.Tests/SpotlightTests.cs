/*
 * Checks the plugin that handles one command-line argument. Processed after logon, it imports the
 * client selected in the external system into the program's store with all that client's details.
 * It declines other arguments and any call made before logon. Its client list yields only
 * individual clients. Each test builds its own Clients fixture, resolves the plugin's parts from
 * that fixture's Unity container, and reads back what was stored by source and external id.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Plugin.Spotlight;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using Xunit;

namespace Plugins.Tests
{
    public class SpotlightTests
    {
        /// <summary>
        /// The external id the imported client is stored under; Stored looks the client up by
        /// source and this id.
        /// </summary>
        private const string SelectedClient = "{5c000000-0000-0000-0000-000000002001}";

        [Fact]
        public void SpotlightCommandLineImportsTheClientSelectedInSpotlight()
        {
            using (var clients = new Clients("secret"))
            {
                // Process takes the before-logon flag first; false means the user is logged on, so
                // the argument is handled and Processed.Yes is returned.
                Assert.Equal(Processed.Yes, clients.Container.Resolve<CommandLine>().Process(false, new[] { "SPOTLIGHT" }));

                var person = clients.Stored("Spotlight", SelectedClient);
                Assert.Equal("Smith", person.Surname);
                Assert.Equal("John Peter", person.FirstNames);
                Assert.Equal(new DateTime(1970, 3, 15), person.DateOfBirth);
                Assert.Equal(Genders.Male, person.Gender);
                Assert.Equal(Titles.Mr, person.Title);
                Assert.Equal(Races.White, person.Race);
                Assert.Equal(Nationalities.RSA, person.Nationality);
                Assert.Equal(Languages.AFR, person.HomeLanguage);
                Assert.Equal(50000m, person.MonthlyIncome);
                Assert.Equal(36m, person.Tax.MarignalTaxRate);
                Assert.Equal("5550101", person.ContactNumbers.Single().Number);
                Assert.Equal("john.smith@example.com", person.EmailAddresses.Single().Address);
                Assert.Equal("Rondebosch", person.Addresses.Single().SuburbString);
                Assert.Equal("Standard Bank", person.BankingDetailsList.Single().Institution);
            }
        }

        [Fact]
        public void OtherCommandLinesAndThoseBeforeLogonAreLeftToOthers()
        {
            using (var clients = new Clients("secret"))
            {
                var commandLine = clients.Container.Resolve<CommandLine>();

                Assert.Equal(Processed.No, commandLine.Process(true, new[] { "SPOTLIGHT" }));
                Assert.Equal(Processed.No, commandLine.Process(false, new[] { "SIEBEL", "1-ABC" }));
                // Neither declined call imports anything, so the selected client is still absent
                // from the store.
                Assert.Null(clients.Stored("Spotlight", SelectedClient));
            }
        }

        [Fact]
        public void ClientListGivesTheUserGroupsIndividualClientsOnly()
        {
            using (var clients = new Clients("secret"))
            {
                var listed = clients.Container.Resolve<PluginService>().GetAll<Person>();

                // Names are sorted before comparing, so the order the plugin lists clients in
                // doesn't matter; exactly two individual clients are expected.
                Assert.Equal(new[] { "Jane", "John Peter" }, listed.Select(p => p.FirstNames).OrderBy(n => n));
            }
        }
    }
}
