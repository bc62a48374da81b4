using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The downloads from the vendor's site, served here by the codes server stand-in on 127.0.0.1. The codes file's
    /// dates are written and read as dd/MM/yyyy.
    /// </summary>
    public sealed class UpdateTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Captured when the instance is made, before the constructor changes the culture, so
        /// Dispose can put it back.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly HttpListener _server;
        private readonly int _port;

        public UpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(_directory, "site"));
            AppDomain.CurrentDomain.SetData("DataDirectory", _directory);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _server = EvvaRex.CodesServerStandin.Program.Start(_port, Path.Combine(_directory, "site"));
        }

        // The setting FrontOffice.exe.config gives the named part (the test host has no such file).
        private static void SetSetting(Type part, string name, string value)
        {
            // The settings class is looked up as the type's namespace plus .Properties.Settings in
            // the type's assembly, so the type must sit in that namespace.
            var settings = (ApplicationSettingsBase)part.Assembly.GetType(part.Namespace + ".Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings[name] = value;
        }

        [Fact]
        public void CodesAreDownloadedFromTheSiteAndTheirRateReadBack()
        {
            // The helper is a singleton, so the command resolved later works on the same codes
            // object as repoRate.
            var container = new UnityContainer().RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager());
            var helper = (CodeHelper)container.Resolve<ICodeHelper>();
            var repoRate = (RepoRateSA)helper.FindCode("RepoRateSA");
            // Every code gets today's start date before the codes are saved into the site folder
            // for the command to download.
            foreach (var code in helper.Codes)
                code.StartDate = DateTime.Today;
            repoRate[0] = 7.25m;
            helper.Save(Path.Combine(_directory, "site", "codes.omqc"), DateTime.Today);
            // Reset after saving, so a nonzero rate seen later can only have come from the
            // download.
            repoRate[0] = 0;
            SetSetting(typeof(UpdateCodesFromInternetCommand), "CodesUrl", "http://127.0.0.1:" + _port + "/codes.omqc");

            var response = container.Resolve<UpdateCodesFromInternetCommand>().Execute();

            Assert.Equal(Status.Ok, response.State);
            // 7.25 was saved as written; Rate reads it back as 0.0725, a hundredth of it.
            Assert.Equal(0.0725m, repoRate.Rate);
            // The download ends as codes.omqc in the data directory, with no new_codes.omqc left
            // behind.
            Assert.True(File.Exists(Path.Combine(_directory, "codes.omqc")));
            Assert.False(File.Exists(Path.Combine(_directory, "new_codes.omqc")));
        }

        [Fact]
        public void CheckForUpdatesStartsTheUpdateProgramAndTellsTheUserNothing()
        {
            File.WriteAllText(Path.Combine(_directory, "site", "FrontOffice.update"), "1.1");
            SetSetting(typeof(LaunchAutoUpdateCommand), "UpdateUrl", "http://127.0.0.1:" + _port + "/FrontOffice.update");
            var messages = new FakeMessages();
            var view = new FakeOptionsView();
            // The presenter is resolved only so that it wires itself to the view; the view then
            // runs its check.
            MainTests.NewContainer(messages).RegisterInstance<IOptionsView>(view).Resolve(typeof(LaunchAutoUpdateCommand).Assembly.GetType("EvvaRex.SalesGear.Presentation.Main.OptionsPresenter"));

            Assert.True(view.CheckForUpdates());
            Assert.Empty(messages.Shown);
        }

        public void Dispose()
        {
            _server.Stop();
            Thread.CurrentThread.CurrentCulture = _culture;
            Directory.Delete(_directory, true);
        }
    }
}
