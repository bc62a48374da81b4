using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;
using Xunit;

namespace WorkScreens.Tests
{
    public class CalculatorPaneTests
    {
        // The TELRIVIO fee calculator pane opens on the quote's product, named after it, with its Calculate
        // button (its presenter gives the product view no investor name).
        [Fact]
        public void TelrivioCalculatorPaneOpensOnTheProduct()
        {
            using (var quote = new Quote())
            {
                var pane = quote.Run<TELRIVIOCalculatorPresenter, InvestmentProduct>(quote.Product);

                Assert.Equal(quote.Product.Info.Name, ((System.Windows.Forms.Control)pane.View).Text);
                Assert.True(Quote.Find<SimpleButton>(pane.View, "btnCalculate").Visible);
            }
        }
    }
}
