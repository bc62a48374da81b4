/*
 * Checks the reporting library's string resources and its version text. The resource tests read
 * every public static string of ReportingResources and reach the internal Resources manager by
 * reflection. The version test sets the internal Settings values directly and calls
 * FrontOfficeVersionNo for each prefix flag.
 */
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using EvvaRex.SalesGear.Reporting.Common;
using Xunit;

namespace Reporting.Tests
{
    // 055: the embedded resources its designers read and the version text built from the settings.
    public class ReportingCommonTests
    {
        [Fact]
        public void EveryReportingResourceLoads()
        {
            PropertyInfo[] keys = typeof(ReportingResources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToArray();

            // The count is fixed, so the test fails whenever a string resource is added or removed
            // until this number changes with it.
            Assert.Equal(44, keys.Length);
            Assert.All(keys, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            Assert.Equal("p.m.", ReportingResources.abrMonthly);
        }

        [Fact]
        public void PropertiesResourcesAreEmbedded()
        {
            PropertyInfo manager = typeof(ReportFunctions).Assembly.GetType("EvvaRex.SalesGear.Reporting.Common.Properties.Resources").GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static);

            // Asks for the invariant set without trying parent cultures, so it only succeeds when
            // those resources are in the assembly itself.
            Assert.NotNull(((ResourceManager)manager.GetValue(null)).GetResourceSet(CultureInfo.InvariantCulture, true, false));
        }

        /// <summary>
        /// With Y the application name leads and the parts are spaced, as in the first result; with
        /// N only year, release and the bracketed build appear, run together as in the second.
        /// </summary>
        [Theory]
        [InlineData("Y", "Front Office 2014 Release 3 (101)")]
        [InlineData("N", "2014Release 3(101)")]
        public void VersionTextFollowsPrefixFlag(string prefix, string expected)
        {
            // Settings is internal and under Mono a test AppDomain reads no config into it: set its values directly.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(ReportFunctions).Assembly.GetType("EvvaRex.SalesGear.Reporting.Common.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["ApplicationName"] = "Front Office";
            settings["ReleaseYear"] = "2014";
            settings["Release"] = "Release 3";
            settings["BuildVersion"] = "101";

            Assert.Equal(expected, new ReportFunctions().FrontOfficeVersionNo(prefix));
        }
    }
}
