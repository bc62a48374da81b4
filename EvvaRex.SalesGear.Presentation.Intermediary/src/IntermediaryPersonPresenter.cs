/*
 * Edits an intermediary's person through the base person presenter; Defaults is overridden with an
 * empty body, so this step sets nothing.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	public class IntermediaryPersonPresenter : PersonPresenter
	{
		public IntermediaryPersonPresenter(IIntermediaryPersonView view, IPartyService<Person> service) : base(view, service)
		{
		}

		protected override void Defaults(Person party)
		{
		}
	}
}
