/*
 * Runs the command-line launch with a row id against a local HTTP listener that serves records
 * from a temporary file, then checks what the launch leaves in the domain. The constructor writes
 * the records, starts the listener on a free loopback port, points the plugin's web service
 * setting at it, registers the waiting, validation and plugin services in the domain's container,
 * and saves the preparer the records name. Each test builds a fresh instance. Dispose stops the
 * listener before the file it serves is deleted.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Plugin.Activate;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The Siebel "Activate" plugin (004) launched by the SIEBEL command line, fetching applications from the Siebel
    /// stand-in (stubs/SiebelActivate) into the program's clients, wired as 026 Configuration wires it; addresses and
    /// numbers are checked by 018's ContactValidation.
    /// </summary>
    public sealed class SiebelTests : IDisposable
    {
        /// <summary>
        /// Template for one record: {0} takes the row id and {1} an optional date-of-birth element,
        /// so leaving {1} empty yields a client with no date of birth.
        /// </summary>
        private const string Application = @"<Record RowId=""{0}""><Application><Client>
            <Title_spcText>Mrs</Title_spcText><First_spcNames>Thandi</First_spcNames><Surname>Mokoena</Surname><Gender>F</Gender>{1}
            <Marital_spcStatus>Married</Marital_spcStatus><Corr_spcLanguage>English</Corr_spcLanguage>
            <Mobile_spcPhone>+27825550101</Mobile_spcPhone><Email_spcAddress>thandi.mokoena@example.co.za</Email_spcAddress></Client>
            <Preparer><Code>004711</Code></Preparer></Application></Record>";

        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        private readonly HttpListener _siebel;
        private readonly string _records = Path.GetTempFileName();

        public SiebelTests()
        {
            // Row 0001 gets a date of birth and row 0002 none; the second test depends on this
            // pair, and the unknown-row test on a third id that neither record carries.
            File.WriteAllText(_records, "<Records>" + string.Format(Application, "1-2IT-0001", "<DOB>1982-04-17</DOB>")
                + string.Format(Application, "1-2IT-0002", string.Empty) + "</Records>");
            // Binding port 0 lets the OS pick a free loopback port; the probe is stopped straight
            // away so the listener started next can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _siebel = EvvaRex.SiebelActivateStandin.Program.Start(port, _records);
            // The program's config points the web service setting at the stand-in.
            var settings = (ApplicationSettingsBase)typeof(PluginService).Assembly
                .GetType("EvvaRex.SalesGear.Plugin.Activate.Properties.Settings").GetProperty("Default").GetValue(null, null);
            // The Settings type is reached by reflection from the plugin's assembly; the indexer
            // changes only this process's in-memory value, as nothing here calls Save.
            settings["OmActivateWebService"] = "http://127.0.0.1:" + port + "/";

            // One ContactValidation instance serves the container for its whole life, and
            // ProxyPlugin is registered under the name ACTIVATE.
            _domain.Container.RegisterInstance<IWaitingService>(new WaitingService(new RepositoryItemProgressBar(), new BarStaticItem(), new BarEditItem(), new RibbonControl()))
                .RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())
                .RegisterType<IProxyObject<IPluginService>, ProxyPlugin>("ACTIVATE");
            // The preparer's code matches the Code in every record's Preparer element; the first
            // test expects the launch to put this intermediary into the UI context.
            var preparer = _domain.Intermediaries.NewIntermediary();
            preparer.Code = "004711";
            preparer.Person = _domain.Parties.New<Person>();
            preparer.Person.Surname = "Botha";
            preparer.SalesOffice = _domain.Intermediaries.NewSalesOffice();
            _domain.Intermediaries.SaveChanges(preparer);
        }

        private Processed Launch(string rowId)
        {
            // CommandLine is resolved from the domain's container, so it sees the registrations
            // made above; it gets the SIEBEL command followed by the row id as its arguments.
            return _domain.Container.Resolve<CommandLine>().Process(true, new[] { "SIEBEL", rowId });
        }

        [Fact]
        public void TheSiebelLaunchLogsThePreparerOnAndImportsTheClient()
        {
            // A successful launch is expected to return Processed.No; the next asserts show the
            // preparer logged on and the plugin reported available.
            Assert.Equal(Processed.No, Launch("1-2IT-0001"));
            Assert.Equal("004711", _domain.Container.Resolve<IUIContext>().GetContext<Intermediary>().Code);
            Assert.True(new ProxyPlugin().IsAvailable());

            // The lookup with true is what brings the row in, as the second test's FormatException
            // shows; its result is dropped and the client is read again after Forget, so the
            // asserts check what was stored.
            _domain.Parties.GetByExternalId<Person>("Activate", "1-2IT-0001", true);
            _domain.Forget();

            var client = _domain.Parties.GetByExternalId<Person>("Activate", "1-2IT-0001");
            Assert.Equal("Thandi", client.FirstNames);
            // The DOB element becomes DateOfBirth and Gender F maps to the shared Genders.Female
            // instance.
            Assert.Equal(new DateTime(1982, 4, 17), client.DateOfBirth);
            Assert.Same(Genders.Female, client.Gender);
            Assert.Equal("thandi.mokoena@example.co.za", client.EmailAddresses.Single().Address);
            // The service's international number is kept as the national one.
            Assert.Equal("0825550101", client.ContactNumbers.Single().Number);
        }

        [Fact]
        public void AnApplicationWithoutADateOfBirthIsNotImported()
        {
            Launch("1-2IT-0002");

            // For the row without a date of birth the importing lookup throws FormatException, and
            // the plain lookup after it returns null, so the failed import stored nothing.
            Assert.Throws<FormatException>(() => _domain.Parties.GetByExternalId<Person>("Activate", "1-2IT-0002", true));
            Assert.Null(_domain.Parties.GetByExternalId<Person>("Activate", "1-2IT-0002"));
        }

        [Fact]
        public void AnUnknownApplicationIsRefusedByTheService()
        {
            // A row id the records lack is refused by the listener, and the refusal surfaces from
            // Launch as a SoapException or a subclass of it.
            Assert.ThrowsAny<System.Web.Services.Protocols.SoapException>(() => Launch("1-2IT-9999"));
        }

        [Fact]
        public void ContactValidationTakesTheServersNumberAndMessage()
        {
            // The validation is a container singleton, so both calls below use the same instance.
            var validation = _domain.Container.Resolve<IContactValidation>();
            var waiting = _domain.Container.Resolve<IWaitingService>();
            string number = "082 555 0101", dialingCode = "27", message;

            // number and dialingCode are passed by ref and may be rewritten: the spaced national
            // number with dialing code 27 passes and comes back as 0825550101 without spaces,
            // while a 021 number in a cellular field fails with the message checked below.
            Assert.True(validation.Validate(ContactNumberTypes.Cellular, ref number, ref dialingCode, out message, waiting));
            Assert.Equal("0825550101", number);
            number = "021 555 0101";
            Assert.False(validation.Validate(ContactNumberTypes.Cellular, ref number, ref dialingCode, out message, waiting));
            Assert.Equal("Non Cell Number In Cell Field", message);
        }

        public void Dispose()
        {
            // Stops the listener before deleting the file it reads, then disposes the domain.
            _siebel.Stop();
            File.Delete(_records);
            _domain.Dispose();
        }
    }
}
