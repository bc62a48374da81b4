/*
 * Declares an Agreement-typed view that adds no members beyond a public parameterless constructor,
 * so its behaviour comes entirely from SubjectView.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraWizard;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Shared;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
    /// <summary>
    ///     View that displays Remuneration associated to Agreement.
    /// </summary>
    public class MaxRemunerationViewGen_NAM : SubjectView<Domain.Work.Agreements.Agreement>
    {
        /// <summary>
        /// The empty body means construction runs only the implicit base SubjectView constructor.
        /// </summary>
        public MaxRemunerationViewGen_NAM()
        {
            
        }

    }
}
