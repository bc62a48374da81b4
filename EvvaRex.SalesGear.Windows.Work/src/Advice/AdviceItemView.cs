using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;

namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    /// <summary>
    /// Advice item page: hosts the landing screen that its presenter builds on demand.
    /// </summary>
    [EnableNavigation]
    public class AdviceItemView : LandingSubjView, IAdviceItemView
    {
        public AdviceItemView()
        {
            InitializeComponent();
        }

        public Func<IPresenter> GetLandingView { get; set; }

        /// <summary>
        /// The landing screen is asked for when the view loads, so GetLandingView must be set
        /// before.
        /// </summary>
        private void AdviceItemView_Load(object sender, EventArgs e)
        {
            PopulateChildPresenters(new[] { GetLandingView() });
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(obsView)).BeginInit();
            ((ISupportInitialize)(eepView)).BeginInit();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "AdviceItemView";
            Load += new EventHandler(AdviceItemView_Load);
            ((ISupportInitialize)(obsView)).EndInit();
            ((ISupportInitialize)(eepView)).EndInit();
            ResumeLayout(false);
        }
    }
}
