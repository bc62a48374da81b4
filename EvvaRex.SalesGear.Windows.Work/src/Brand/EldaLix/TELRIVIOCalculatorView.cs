/*
 * Extends the investment product screen with a Calculate button docked along its bottom edge,
 * created in the constructor after the base screen is built. Clicking the button calls TriggerCalc
 * if the presenter has set it.
 */
using System;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;
using EvvaRex.SalesGear.Windows.Work.Products;

namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    /// <summary>
    /// The investment product screen with a Calculate button that hands on to the presenter.
    /// </summary>
    [EnableNavigation]
    public class TELRIVIOCalculatorView : InvestmentProductView, IOMINVCalculatorView
    {
        private DevExpress.XtraEditors.SimpleButton btnCalculate;

        public TELRIVIOCalculatorView()
        {
            this.btnCalculate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalculate.Dock = DockStyle.Bottom;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Text = "&Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            this.Controls.Add(this.btnCalculate);
        }

        public Action TriggerCalc { get; set; }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // TriggerCalc is null until the presenter assigns it, so an earlier click does
            // nothing.
            if (TriggerCalc != null)
                TriggerCalc();
        }
    }
}
