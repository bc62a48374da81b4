/*
 * Remuneration view with readable and writable Upfront and Trail values and a TrailName string.
 * These match members of IGalaxyRemunerationView.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
	public interface IUnitTrustRemunerationView : IRemunerationView
	{

		Remuneration Upfront { get; set; } 
        Remuneration Trail { get; set; }
        string TrailName { get; set; }
	}

}
