using System.Windows.Forms;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.Party.People;
using EvvaRex.SalesGear.Domain.Intermediary.Trader;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Commission;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Persistency;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Instance;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Compensation;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Development;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Override;
using EvvaRex.SalesGear.Reference.Work.Agreements.Detail.Standing;
using EvvaRex.SalesGear.Reference.Shared.Taxonomy.Budget;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
   /// <summary>
   /// View for Agreement subjects that adds no members; all behaviour comes from
   /// SubjectView&lt;Agreement&gt;.
   /// </summary>
   public class GalaxyRemunerationViewGen : SubjectView<Agreement>
    {
        /// <summary>
        /// A public parameterless constructor lets the Windows Forms designer create this view.
        /// </summary>
        public GalaxyRemunerationViewGen()
        {
        }
    }
}
