/*
 * Windows Forms view over an agreement subject, adding no members beyond its SubjectView base.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
    public  class UnitTrustRemunerationViewGen : SubjectView<Domain.Work.Agreements.Agreement> 
    {
        /// <summary>
        /// Runs only the base parameterless constructor and adds no setup of its own.
        /// </summary>
        public UnitTrustRemunerationViewGen()
        {
        }
    }
}
