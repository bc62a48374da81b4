/*
 * Enums for the new-work wizard pages and for tree node kinds.
 */
namespace EvvaRex.SalesGear.Presentation.Work
{
    public enum SelectedPage
    {
        ChooseCategory,
        QuoteOrTemplate,
        SelectItems,
        SelectParties,
        XPlanScenarios,
        Summary
    }

    public enum NodeType
    {
        /// <summary>
        /// None is -1 and the other members start at 1, so default(NodeType), which is 0, matches
        /// no named member.
        /// </summary>
        None = -1,
        Contract = 1,
        Product = 2,
        Party = 3,
        AdviceItem = 4,
        Need = 5
    }
}
