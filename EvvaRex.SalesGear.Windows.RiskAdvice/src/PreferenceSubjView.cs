/*
 * Specialises the generic SubjectView for RiskNeed subjects through a parameterless constructor
 * that only calls the base constructor, adding no members of its own.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
	public class PreferenceSubjView : SubjectView<RiskNeed>
	{
		public PreferenceSubjView() : base()
		{
		}
	}
}
