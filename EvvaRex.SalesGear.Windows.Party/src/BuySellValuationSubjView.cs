/*
 * Defines a view over PartyCore that inherits everything from SubjectView and adds no members.
 */
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Windows.Party
{
    public class BuySellValuationSubjView : SubjectView<PartyCore>
    {
        /// <summary>
        /// Does nothing itself; the base class's parameterless constructor runs implicitly.
        /// </summary>
        public BuySellValuationSubjView()
        {
        }
    }
}
