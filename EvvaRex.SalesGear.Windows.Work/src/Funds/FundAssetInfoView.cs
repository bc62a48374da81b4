/*
 * Shows a fund's asset allocation in a modal dialog: a pie chart bound to chart points, above an
 * optional panel of three read-only limit percentages. AssetAllocations must be set before
 * Activate, which calls it to refill the binding source, titles the window with the subject's name
 * and refreshes the chart. The limit setters write straight into their text boxes, whose P2 mask
 * formats them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Work.Funds;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Windows.Work.Funds
{
    public partial class FundAssetInfoView : ModalView, IFundAssetInfoView
    {            
        public FundAssetInfoView()
        {
            InitializeComponent();
        }

        void pnlButtons_Paint(Object sender, PaintEventArgs e)
        {
            // Draws a separator line along the top edge of the button panel, using the form's
            // width rather than the panel's.
            e.Graphics.DrawLine(SystemPens.ScrollBar, 0, 0, Width, 0);
        }

        #region IFundAssetInfoView Members

        public Func<IList<ChartPoint>> AssetAllocations { get; set; }

        public void Activate(CoreFundInfo subject)
        {
            this.bsFundAssetInfo.DataSource = AssetAllocations();
            this.bsFundAssetInfo.ResetBindings(false);
            Text = subject.Name;
            chAssets.RefreshData();
        }

        public void AssignSubject(object subject)
        {
        }

        public bool ShowIMLs
        {
            set { pnlIMLS.Visible = value; }
        }

        public decimal IMLEquity
        {
            set { teditEquity.EditValue = value; }
        }

        public decimal IMLProperty
        {
            set { teditProperty.EditValue = value; }
        }

        public decimal IMLOffshore
        {
            set { teditOffshore.EditValue = value; }
        }

        #endregion

        #region IDisposable overrides

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
