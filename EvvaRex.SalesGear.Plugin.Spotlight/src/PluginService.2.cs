/*
 * The plugin service's write members are no-ops that return normally. Its connection test and
 * existence check throw NotSupportedException, so callers must not call them on this plugin.
 */
using System;

using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Plugin.Spotlight
{
    /// <summary>
    /// Spotlight is only read from: changes, deletions and scenarios stay in this program.
    /// </summary>
    public partial class PluginService
    {
        #region IPluginService Members

        /// <summary>
        /// Returns without touching the party; Delete and the three scenario updates behave the
        /// same way.
        /// </summary>
        public void SaveChanges(PartyCore party)
        {
        }

        public void Delete(PartyCore party)
        {
        }

        public void UpdateRiskScenarioDetails(Scenario scenario)
        {
        }

        public void UpdateRetirementScenarioDetails(Scenario scenario)
        {
        }

        public void UpdateSavingsScenarioDetails(Scenario scenario)
        {
        }

        public bool ClientExistsOnInterface(PartyCore party)
        {
            throw new NotSupportedException();
        }

        public bool TestConnection()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
