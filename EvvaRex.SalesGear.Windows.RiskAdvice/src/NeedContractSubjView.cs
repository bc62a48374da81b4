/*
 * Closes the generic SubjectView over NeedRiskContractData and adds no members, so all its
 * behavior is inherited.
 */
using System.Windows.Forms;

using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Selection;

using DomRiskAdvice = EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work;


namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class NeedContractSubjView : SubjectView<NeedRiskContractData>
    {
        /// <summary>
        /// The empty body implicitly runs the base class's parameterless constructor.
        /// </summary>
        public NeedContractSubjView() { }


    }
}
