/*
 * Shows the contract's contracting parties as a checked list that writes each tick straight back
 * to the Selected flag of its entry. It binds the portfolio value editor to the contract's
 * ExistingFundValue. Rows are added in the order the SparseList enumerates, so a row's index also
 * addresses its entry in _contractingParties. A double click hands the selected entry's Source
 * party to EditParty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Work.Brand.EldaLix;

namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    /// <summary>
    /// Portfolio value of a contract: the contracting parties (ticked ones take part; a double
    /// click edits the party) and the value of the existing portfolio.
    /// </summary>
    [EnableNavigation]
    public class TELRIVIOPortfolioValueView : TELRIVIOPortfolioValueViewGen, IOMINVPortfolioValueView
    {
        private SparseList<Role, PartyCore> _contractingParties;
        private Label lblContractingParties;
        private CheckedListBox clbContractingParties;
        private Label lblPortfolioValue;
        private DevExpress.XtraEditors.TextEdit edtPortfolioValue;

        public TELRIVIOPortfolioValueView()
        {
            InitializeComponent();
        }

        public SparseList<Role, PartyCore> ContractingParties
        {
            set
            {
                _contractingParties = value;
                // Rows are rebuilt from scratch, and a null list leaves the box empty.
                clbContractingParties.Items.Clear();
                if (value == null)
                    return;
                foreach (var entry in value)
                    clbContractingParties.Items.Add(entry.Description, entry.Selected);
            }
        }

        public Action<PartyCore> EditParty { get; set; }

        private void clbContractingParties_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box updates its state, so the new state is read from
            // NewValue rather than from the box.
            _contractingParties[e.Index].Selected = e.NewValue == CheckState.Checked;
        }

        private void clbContractingParties_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, and the check skips that case.
            if (EditParty != null && clbContractingParties.SelectedIndex >= 0)
                EditParty(_contractingParties[clbContractingParties.SelectedIndex].Source);
        }

        private void InitializeComponent()
        {
            this.lblContractingParties = new Label();
            this.clbContractingParties = new CheckedListBox();
            this.lblPortfolioValue = new Label();
            this.edtPortfolioValue = new DevExpress.XtraEditors.TextEdit();
            ((ISupportInitialize)(this.obsView)).BeginInit();
            ((ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblContractingParties
            // 
            this.lblContractingParties.Location = new Point(8, 8);
            this.lblContractingParties.Name = "lblContractingParties";
            this.lblContractingParties.Size = new Size(150, 20);
            this.lblContractingParties.Text = "Contracting parties:";
            // 
            // clbContractingParties
            // 
            this.clbContractingParties.CheckOnClick = true;
            this.clbContractingParties.Location = new Point(160, 8);
            this.clbContractingParties.Name = "clbContractingParties";
            this.clbContractingParties.Size = new Size(300, 64);
            this.clbContractingParties.TabIndex = 0;
            this.clbContractingParties.ItemCheck += new ItemCheckEventHandler(this.clbContractingParties_ItemCheck);
            this.clbContractingParties.DoubleClick += new EventHandler(this.clbContractingParties_DoubleClick);
            // 
            // lblPortfolioValue
            // 
            this.lblPortfolioValue.Location = new Point(8, 82);
            this.lblPortfolioValue.Name = "lblPortfolioValue";
            this.lblPortfolioValue.Size = new Size(150, 20);
            this.lblPortfolioValue.Text = "Portfolio value:";
            // 
            // edtPortfolioValue
            // 
            this.edtPortfolioValue.DataBindings.Add(new Binding("EditValue", this.obsView, "ExistingFundValue", true, DataSourceUpdateMode.OnPropertyChanged));
            this.edtPortfolioValue.Location = new Point(160, 80);
            this.edtPortfolioValue.Name = "edtPortfolioValue";
            this.edtPortfolioValue.Size = new Size(150, 20);
            this.edtPortfolioValue.TabIndex = 1;
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Contracts.Contract);
            // 
            // TELRIVIOPortfolioValueView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.edtPortfolioValue);
            this.Controls.Add(this.lblPortfolioValue);
            this.Controls.Add(this.clbContractingParties);
            this.Controls.Add(this.lblContractingParties);
            this.Name = "TELRIVIOPortfolioValueView";
            this.Size = new Size(480, 120);
            ((ISupportInitialize)(this.obsView)).EndInit();
            ((ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
