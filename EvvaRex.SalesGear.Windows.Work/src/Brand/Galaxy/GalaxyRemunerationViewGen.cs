/*
 * Declares an empty Windows view over Agreement subjects on top of SubjectView; the constructor
 * does nothing, so all behavior comes from the base class.
 */
using System.Windows.Forms;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraEditors;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
   public class GalaxyRemunerationViewGen : SubjectView<Agreement>
    {
        public GalaxyRemunerationViewGen()
        {
        }
    }
}
