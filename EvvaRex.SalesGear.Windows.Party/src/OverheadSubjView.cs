/*
 * Specializes the generic subject view for PartyCore and adds no members, so all behavior comes
 * from SubjectView.
 */
using System.Linq.Expressions;
using EvvaRex.SalesGear.Presentation.Core;
using DevExpress.XtraEditors.DXErrorProvider;
using Unity;



using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
    /// <summary>
    /// The class body is empty, so behavior can only be changed through SubjectView or new members
    /// here.
    /// </summary>
    public class OverheadSubjView : SubjectView<PartyCore>
    {
    }

}
