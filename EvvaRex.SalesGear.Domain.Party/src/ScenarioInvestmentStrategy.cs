/*
 * Lists scenario investment strategies; None is zero, the default when unset.
 */
namespace EvvaRex.SalesGear.Domain.Party
{
    public enum ScenarioInvestmentStrategy
    {
        None,
        EhancedIncome,
        InflationPlusTwoToThree,
        InflationPlusThreeToFour,
        InflationPlusFourToFive,
        InflationPlusFiveToSeven
    }
}
