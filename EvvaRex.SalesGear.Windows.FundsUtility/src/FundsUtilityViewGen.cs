/*
 * Declares a SubjectView subclass typed on FundsUtilityCore, adding only an empty constructor.
 */
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.FundsUtility
{
    public class FundsUtilityViewGen : SubjectView<FundsUtilityCore>
    {
        /// <summary>
        /// Does nothing itself; the base class's parameterless constructor still runs implicitly.
        /// </summary>
        public FundsUtilityViewGen()
        {
        }
    }
}
