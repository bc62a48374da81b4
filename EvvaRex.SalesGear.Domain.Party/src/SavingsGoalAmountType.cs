/*
 * Marks a savings goal amount as present or future value.
 */
namespace EvvaRex.SalesGear.Domain.Party
{
    public enum SavingsGoalAmountType
    {
        PresentValue = 0,
        FutureValue = 1
    }
}
