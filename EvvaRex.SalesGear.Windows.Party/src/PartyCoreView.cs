/*
 * Specializes the generic subject view for PartyCore, adding no behaviour of its own.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
	public class PartyCoreView : SubjectView<PartyCore>
	{
		/// <summary>
		/// Empty constructor; all setup comes from the base view.
		/// </summary>
		public PartyCoreView()
		{
		}
	}
}
