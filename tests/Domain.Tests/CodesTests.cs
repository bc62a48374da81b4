using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Domain.Tests
{
    /// <summary>
    /// The codes file (codes.omqc) is written by CodeHelper.Save through the codes' own encoding and read back by
    /// CodeHelper.Update. The file's dates are written dd/MM/yyyy and read in the current culture: the tests run in
    /// en-GB, a culture that reads them so.
    /// </summary>
    public sealed class CodesTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CodeHelper _helper;

        public CodesTests()
        {
            Directory.CreateDirectory(_directory);
            AppDomain.CurrentDomain.SetData("DataDirectory", _directory);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            var container = new UnityContainer().RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager());
            _helper = (CodeHelper)container.Resolve<ICodeHelper>();
        }

        private RepoRateSA RepoRate
        {
            get { return (RepoRateSA)_helper.FindCode("RepoRateSA"); }
        }

        /// <summary>
        /// A file of this week's codes, all starting today, the repo rate at 6.75%.
        /// </summary>
        private string WriteCodesFile()
        {
            foreach (var code in _helper.Codes)
                code.StartDate = DateTime.Today;
            RepoRate[0] = 6.75m;
            var path = Path.Combine(_directory, "week.omqc");
            _helper.Save(path, DateTime.Today);
            RepoRate[0] = 0;
            return path;
        }

        [Fact]
        public void CodesFileIsImportedAndItsRateReadBack()
        {
            var response = _helper.Update(WriteCodesFile());

            Assert.Equal(Status.Ok, response.State);
            Assert.Equal(0.0675m, RepoRate.Rate);
            Assert.True(File.Exists(Path.Combine(_directory, "codes.omqc")));
        }

        [Fact]
        public void CodeWhoseCheckFailsIsRefused()
        {
            var path = WriteCodesFile();
            var file = new IniFile(path);
            var code = file.ReadString("Codes2007", "RepoRate", string.Empty).ToCharArray();
            int i = Enumerable.Range(0, code.Length - 1).First(n => code[n] != code[n + 1]);
            Array.Reverse(code, i, 2);
            file.WriteString("Codes2007", "RepoRate", new string(code));

            var response = _helper.Update(path);

            Assert.Equal(Status.Error, response.State);
            Assert.Contains("South African Repo Rate", response.Messages.ToString());
            Assert.Equal(0m, RepoRate.Rate);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Directory.Delete(_directory, true);
        }
    }
}
