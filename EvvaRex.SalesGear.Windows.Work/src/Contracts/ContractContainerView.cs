/*
 * Hosts child presenters for a Contract view: the Load handler wired in InitializeComponent calls
 * the GetChildViews delegate and passes its presenters to PopulateChildPresenters. The delegate is
 * assigned from outside, so it must be set before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Contracts
{
    public class NeedViewGen : SubjectView<Contract>
    {
        public NeedViewGen()
            : base()
        { }
    }

    [EnableNavigation]
    public partial class ContractContainerView : NeedViewGen, IContractContainerView
    {
        private IContainer components;

        public ContractContainerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read only when Load fires, so a null value at that point makes the Load handler throw.
        /// </summary>
        public Func<IEnumerable<IPresenter>> GetChildViews { get; set; }

        private void NeedView_Load(object sender, EventArgs e)
        {
            this.PopulateChildPresenters(GetChildViews());
        }

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // The designer container may be null, hence the check before disposing it.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// BeginInit and EndInit bracket the setup so both components apply their settings at
        /// EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(obsView)).BeginInit();
            ((ISupportInitialize)(eepView)).BeginInit();
            this.SuspendLayout();
            // 
            // ContractContainerView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ContractContainerView";
            Load += new EventHandler(NeedView_Load);
            ((ISupportInitialize)(obsView)).EndInit();
            ((ISupportInitialize)(eepView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
