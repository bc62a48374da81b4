/*
 * Declares an empty public class in the advice presentation namespace, with no fields or members.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public class NeedContractData
    {
    }
}
