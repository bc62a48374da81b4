/*
 * Remuneration view whose UpfrontRemuneration and AssetRemuneration can be both read and written,
 * plus a write-only VATNoteText. IMaxRemunerationView_NAM has the same shape.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix
{
	public interface IMaxRemunerationView_SA : IRemunerationView
	{
        Remuneration UpfrontRemuneration { get; set; }
        Remuneration AssetRemuneration { get; set; }
        string VATNoteText { set; }
	}
}
