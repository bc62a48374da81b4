/*
 * Lists the kinds of scenario.
 */
namespace EvvaRex.SalesGear.Domain.Party
{
    public enum ScenarioTypes
    {
        None,
        Risk,
        Savings,
        PlanningForRet,
        /// <summary>
        /// Alias: both names share one value.
        /// </summary>
        Retirement = PlanningForRet
    }
}
