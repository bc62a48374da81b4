using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using Xunit;

namespace WorkTests
{
    public class RecommendationTests
    {
        // A recommendation whose one allowed product option is switched off gives no agreement, which its need
        // reports as not eligible.
        [Fact]
        public void RecommendationWhoseOnlyOptionIsInactiveGivesNoAgreement()
        {
            var option = new RecommendationLinkInfo();
            typeof(RecommendationLinkInfo).GetProperty("Active").SetValue(option, false, null);
            var info = new RecommendationInfo();
            typeof(RecommendationInfo).GetProperty("AllowedOptions").SetValue(info, new List<RecommendationLinkInfo> { option }, null);
            var recommendation = new Cover { Info = info };

            Assert.Null(recommendation.Instantiate(null, null, null, null, 0));
        }

        private class Cover : Recommendation
        {
        }
    }
}
