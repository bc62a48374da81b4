/*
 * Declares a view class typed on PartyCore that adds nothing beyond SubjectView.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
    public class ContactDetailsViewGen : SubjectView<PartyCore>
    {
    }
}
