/*
 * Adds a memo for the reason for the product to the generated Max Section 54 view. The memo is
 * bound two-way to ReasonForProduct on the obsView binding source, whose item type is
 * InvestmentProduct, and it follows the view's disabled state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Work.Brand.Max;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
	/// <summary>
	/// Max Invested Section 54 product screen: the reason for the product. The presenter disables
	/// it once an investment or limited payment agreement is included.
	/// </summary>
	[EnableNavigation]
	public class MaxSection54View : MaxSection54ViewGen, IMaxSection54View
	{
		private Label lblReasonForProduct;
		private DevExpress.XtraEditors.MemoEdit mmeReasonForProduct;

		public MaxSection54View()
		{
			InitializeComponent();
		}

		public override void DisableAll(bool disabled)
		{
			base.DisableAll(disabled);
			// The memo is declared in this class, so its enabled state is set here next to the
			// base call; true disables it and false enables it.
			mmeReasonForProduct.Enabled = !disabled;
		}

		private void InitializeComponent()
		{
			this.lblReasonForProduct = new Label();
			this.mmeReasonForProduct = new DevExpress.XtraEditors.MemoEdit();
			((ISupportInitialize)(this.obsView)).BeginInit();
			((ISupportInitialize)(this.eepView)).BeginInit();
			this.SuspendLayout();
			// 
			// lblReasonForProduct
			// 
			this.lblReasonForProduct.Location = new Point(8, 8);
			this.lblReasonForProduct.Name = "lblReasonForProduct";
			this.lblReasonForProduct.Size = new Size(150, 20);
			this.lblReasonForProduct.Text = "Reason for product:";
			// 
			// mmeReasonForProduct
			// 
			this.mmeReasonForProduct.DataBindings.Add(new Binding("EditValue", this.obsView, "ReasonForProduct", true, DataSourceUpdateMode.OnPropertyChanged));
			this.mmeReasonForProduct.Location = new Point(160, 8);
			this.mmeReasonForProduct.Name = "mmeReasonForProduct";
			this.mmeReasonForProduct.Size = new Size(300, 80);
			this.mmeReasonForProduct.TabIndex = 0;
			// 
			// obsView
			// 
			this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Products.InvestmentProduct);
			// 
			// MaxSection54View
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mmeReasonForProduct);
			this.Controls.Add(this.lblReasonForProduct);
			this.Name = "MaxSection54View";
			this.Size = new Size(480, 100);
			((ISupportInitialize)(this.obsView)).EndInit();
			((ISupportInitialize)(this.eepView)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
