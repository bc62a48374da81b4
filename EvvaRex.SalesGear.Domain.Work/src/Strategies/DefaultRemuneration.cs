/*
 * Default remuneration rule that allows remuneration in every case, returning true for any
 * agreement info, intermediary profile or channel.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
    public static class DefaultRemuneration
    {
        public static bool GetRemunerationsAllowed(RemunerationAgreementInfo remInfo, IntermediaryProfile prof, Channel channel)
        {
            return true;
        }
    }
}
