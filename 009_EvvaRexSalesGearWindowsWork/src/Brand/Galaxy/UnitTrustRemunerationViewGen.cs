using System.Windows.Forms;
using DevExpress.XtraLayout;
using Microsoft.Practices.ObjectBuilder2;
using EvvaRex.SalesGear.Core.IoC;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Core.Controls;
using EvvaRex.SalesGear.Windows.Core.ViewPartManaging;
using EvvaRex.SalesGear.Windows.Shared.Presenter.Person;
using EvvaRex.SalesGear.Windows.Shared.View.Policy;
using ITransactionService = EvvaRex.SalesGear.Domain.Party.ITransactionService;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
    /// <summary>
    /// Screen for an agreement's unit trust remuneration terms; it adds nothing of its own, so all
    /// behaviour comes from SubjectView bound to Agreement.
    /// </summary>
    public  class UnitTrustRemunerationViewGen : SubjectView<Domain.Work.Agreements.Agreement> 
    {
        /// <summary>
        /// Parameterless constructor, with no setup of its own.
        /// </summary>
        public UnitTrustRemunerationViewGen()
        {
        }
    }
}
