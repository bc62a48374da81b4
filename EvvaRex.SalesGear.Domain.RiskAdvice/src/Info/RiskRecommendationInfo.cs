/*
 * Serializable risk-specific recommendation info type that adds no members to RecommendationInfo.
 */
using System;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info
{
    [Serializable]
    public class RiskRecommendationInfo : RecommendationInfo
    {
    }
}
