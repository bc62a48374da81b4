/*
 * Remuneration view in which the Upfront, Trail, Distribution, EliteDiscount and EliteAdditional
 * values can be both read and written. Each Elite value has its own name string. Note flags and
 * texts are write-only. GalaxyRemunerationInfoTips names two tips, Elite and Distribution.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;

namespace EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy
{
	public interface IGalaxyRemunerationView : IRemunerationView
	{
        bool ShowVATNote			{ set;}
        string VATNoteText		{ set;}
		bool ShowAdviserFeeNote	{ set;}
		string AdviserFeeNoteText	{ set;}

        Remuneration Upfront { get; set; }
        Remuneration Trail { get; set; }
        Remuneration Distribution { get; set; }
        decimal TrailTotal { get; set; }
        string TrailName { get; set; }
        Remuneration EliteDiscount { get; set; }
        string EliteDiscountName { get; set; }
        Remuneration EliteAdditional { get; set; }
        string EliteAdditionalName { get; set; }
        /// <summary>
        /// A method rather than a property, so the caller invokes it on the view rather than
        /// assigning it.
        /// </summary>
        void SetDiscountVSAdditionalBindings();
        Remuneration AllInDiscount { get; set; }

        bool NAM { get; set; }

        bool ShowStandardFundsNote { get; set; }
	}

    public enum GalaxyRemunerationInfoTips { Elite, Distribution }
}
