/*
 * Shows the helper's codes in a grid and lets the user refresh them through the parent view's
 * download or import delegates, rereading the grid after each call; a button opens bond rates as a
 * dialog owned by the injected main form.
 */
using System;
using System.Windows.Forms;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Core.Codes;
using Unity;

namespace EvvaRex.SalesGear.Windows.Options
{
    public partial class CodesPage : Presentation.Main.Page
    {
        /// <summary>
        /// Filled by Unity from the registration named here and used only as the bond dialog's
        /// owner.
        /// </summary>
        [Dependency("Sites.MainForm")]
        public Form MainForm {get;set;}

        protected ICodesView CodesParentView
        {
            get { return this.ParentView as ICodesView; }
        }

        public CodesPage(ICodeHelper helper)
        {
            InitializeComponent();
            this.bsCodes.DataSource = helper.Codes;
        }

        private void bbiInternet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // If the delegate is unset, the click does nothing and the grid is not refreshed.
            if (this.CodesParentView.DownloadCodesFromInternet != null)
            {
                this.CodesParentView.DownloadCodesFromInternet();
                // The delegate may change the codes list without notifying the binding, so the
                // grid is told to reread it; false means the columns stay the same.
                this.bsCodes.ResetBindings(false);
            }
        }

        private void bbiFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.CodesParentView.ImportCodesFromFile != null)
            {
                this.CodesParentView.ImportCodesFromFile();
                this.bsCodes.ResetBindings(false);
            }
        }

        private void btnBond_Click(object sender, EventArgs e)
        {
            BondRatesView bondRatesView = new BondRatesView();
            bondRatesView.ShowDialog(this.MainForm);
        }

    }
}
