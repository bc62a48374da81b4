/*
 * Decides whether a remuneration agreement is allowed by matching its code and criteria against
 * the channel and the intermediary profile; codes not listed here are allowed, and listed codes
 * start from false.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Galaxy.Strategies
{
    public static class GalaxyRemuneration
    {
        public static Boolean GetRemunerationsAllowed(RemunerationAgreementInfo remInfo, IntermediaryProfile prof, Channel channel)
        {
            Boolean rtn = false;
            switch (remInfo.Info.Code.Id)
            {
                // Standard trail fees follow the criteria's channel; Channel_OTHER covers every
                // channel except BD, PWM and AFD, and any other criteria leaves the result false.
                case "TrailRemunerationFee_STANDARD":
                    switch (remInfo.Info.Criteria)
                    {
                        case RemunerationCriteriaType.Channel_BD: rtn = channel == Channels.BD; break;
                        case RemunerationCriteriaType.Channel_PWM: rtn = channel == Channels.PWM; break;
                        case RemunerationCriteriaType.Channel_AFD: rtn = channel == Channels.AFD; break;
                        case RemunerationCriteriaType.Channel_OTHER: rtn = channel != Channels.BD && channel != Channels.PWM && channel != Channels.AFD; break;
                    }
                    break;
                case "DistributionFee": rtn = channel == Channels.PFA; break;
                // The ELITE additional fee matches only the BD and PWM criteria; any other
                // criteria stays false.
                case "TrailRemunerationFee_ELITE_Additional":
                    switch (remInfo.Info.Criteria)
                    {
                        case RemunerationCriteriaType.Channel_BD: rtn = channel == Channels.BD; break;
                        case RemunerationCriteriaType.Channel_PWM: rtn = channel == Channels.PWM; break;
                    }
                    break;
                // Allowed when the profile is exclusive all-in or Matador.
                case "TrailRemunerationFee_ALL_IN_Additional": rtn = prof.ExclusiveAllIn || prof.Matador; break;
                // Neither ELITE_MATADOR code is ever allowed, because rtn stays false.
                case "TrailRemunerationFee_ELITE_MATADOR_Discount": break;
                case "TrailRemunerationFee_ELITE_MATADOR_Additional": break;
                // Any code not listed above is allowed.
                default: rtn = true; break;
            }
            return rtn;
        }
    }
}
