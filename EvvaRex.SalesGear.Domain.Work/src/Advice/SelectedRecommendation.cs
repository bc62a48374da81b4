/*
 * Guid-keyed entity recording one chosen recommendation through its RecommendationInfo reference
 * data.
 */
namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Advice.Info;

    [AllowParent]
    public class SelectedRecommendation : Entity<System.Guid>
    {
        virtual public RecommendationInfo Info { get; set; }
    }
}
