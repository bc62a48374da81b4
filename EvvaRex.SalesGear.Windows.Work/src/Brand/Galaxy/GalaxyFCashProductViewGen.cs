using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
	/// <summary>
	/// Fixes the subject type of the Galaxy cash product view to InvestmentProduct.
	/// </summary>
	public class GalaxyFCashProductViewGen : SubjectView<InvestmentProduct>
	{
	}
}
