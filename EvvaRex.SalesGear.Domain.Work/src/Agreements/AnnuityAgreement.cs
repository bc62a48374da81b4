/*
 * Narrows the general single-payment agreement to the annuity case by re-exposing its Info as the
 * annuity-specific info type, inheriting all state, rule and default logic unchanged.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvvaRex.SalesGear.Domain.Work.Agreements
{
    [AllowParent]
    public class AnnuityAgreement : SingleAgreement
    {
		[JsonIgnore]
		public virtual AnnuityAgreementInfo Info
        {
			// Hard cast, so a base Info of any other type throws InvalidCastException instead of
			// returning null.
			get { return (AnnuityAgreementInfo)base.Info; }
        }
	} 
}
