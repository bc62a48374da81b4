/*
 * Remuneration view whose UpfrontCommission and AssetCommission can be both read and written, plus
 * a write-only VATNoteText. IMaxRemunerationView_SA has the same shape.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix
{
    public interface IMaxRemunerationView_NAM : IRemunerationView
	{
        Remuneration UpfrontCommission { get; set; }
        Remuneration AssetCommission { get; set; }
        string VATNoteText { set; }
	}
}
