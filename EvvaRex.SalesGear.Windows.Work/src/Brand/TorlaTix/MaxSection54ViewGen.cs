using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Work;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
	/// <summary>
	/// Max Invested Section 54 Generic View
	/// </summary>
	public class MaxSection54ViewGen : SubjectView<InvestmentProduct>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MaxSection54ViewGen" /> class.
		/// </summary>
		public MaxSection54ViewGen()
		{
		}
    }
}
