/*
 * View for a single SimpleContract, fixing SubjectView's type argument to that type.
 */
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Windows.Core;

#pragma warning disable 1591

namespace EvvaRex.SalesGear.Windows.Work.Contracts {

    public class ContractSubjView : SubjectView<SimpleContract> {
    }
}
