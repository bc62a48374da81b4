using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Agreements;

namespace EvvaRex.SalesGear.Windows.Work.Agreements
{
	/// <summary>
	/// Agreement page: the agreement's details screen above a tab for each child screen.
	/// </summary>
	[EnableNavigation]
	public class AgreementContainerView : InvestmentAgreementSubjView, IAgreementContainerView
	{
		public AgreementContainerView()
		{
			InitializeComponent();
		}

		public Func<IEnumerable<IPresenter>> GetChildViews { get; set; }

		public Func<IPresenter> GetDetailsPresenter { get; set; }

		/// <summary>
		/// Both delegates must be set before the view loads.
		/// </summary>
		private void AgreementContainerView_Load(object sender, EventArgs e)
		{
			PopulateChildPresenters(GetDetailsPresenter(), GetChildViews());
		}

		private void InitializeComponent()
		{
			((ISupportInitialize)(obsView)).BeginInit();
			((ISupportInitialize)(eepView)).BeginInit();
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "AgreementContainerView";
			Load += new EventHandler(AgreementContainerView_Load);
			((ISupportInitialize)(obsView)).EndInit();
			((ISupportInitialize)(eepView)).EndInit();
			ResumeLayout(false);
		}
	}
}
