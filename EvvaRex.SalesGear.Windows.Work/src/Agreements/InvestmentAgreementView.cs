/*
 * Lays out the agreement's payment editors in a two-column table, with a label beside each editor,
 * and lets the presenter set captions, masks, notes and option lists through write-only
 * properties. AddRow appends every row in InitializeComponent, which fixes the row order. RowLabel
 * later finds an editor's label by reading column 0 of that editor's row. Rows added hidden are
 * revealed, and bound where needed, by ShowRow, and no setter hides a row again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Presentation.Work.Agreements;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Agreements
{
	/// <summary>
	/// Payment details of an agreement. The rows of the recurring (frequency, premium increase,
	/// stop order) and transfer (policy number) agreements are bound and shown only when the
	/// presenter hands over their lists or flags, since other agreements lack those members.
	/// </summary>
	[EnableNavigation]
	public class InvestmentAgreementView : InvestmentAgreementSubjView, IInvestmentAgreementView
	{
		private TableLayoutPanel tlpAgreement;
		private CheckEdit ceIncluded;
		private Label lblPaymentAmountNote;
		private TextEdit tePayment;
		private DateEdit deDateOfEntry;
		private ComboBoxEdit cbePaymentMethod;
		private ComboBoxEdit cbePhaseIn;
		private ComboBoxEdit cbeFrequency;
		private TextEdit tePremiumIncreaseRate;
		private TextEdit tePremiumIncreaseMonth;
		private CheckEdit cePremiumIncreaseOnAnniversary;
		private ComboBoxEdit cbeStopOrderCompany;
		private CheckEdit ceEducationInflation;
		private TextEdit tePolicyNumber;
		private Label lblDOENote;
		private Label lblCPNote;

		public InvestmentAgreementView()
		{
			InitializeComponent();
		}

		#region IInvestmentAgreementView Members

		public string IncludeText
		{
			set { ceIncluded.Properties.Caption = value; }
		}

		public string PaymentAmountNote
		{
			set { lblPaymentAmountNote.Text = value; }
		}

		public bool ShowPaymentAmountNote
		{
			set { lblPaymentAmountNote.Visible = value; }
		}

		public string PaymentText
		{
			set { RowLabel(tePayment).Text = value; }
		}

		public int PaymentDecimals
		{
			// A value of 2 gives the numeric mask n2, two decimal places.
			set { tePayment.Properties.Mask.EditMask = "n" + value; }
		}

		public string DateOfEntryText
		{
			set { RowLabel(deDateOfEntry).Text = value; }
		}

		public string PremiumIncreaseRateText
		{
			set { ShowRow(tePremiumIncreaseRate, "PremiumIncreaseRate", value); }
		}

		public int PremiumIncreaseRateDecimals
		{
			set { tePremiumIncreaseRate.Properties.Mask.EditMask = "n" + value; }
		}

		public string PremiumIncreaseMonthText
		{
			set { ShowRow(tePremiumIncreaseMonth, "PremiumIncreaseMonth", value); }
		}

		public string PremiumIncreaseOnAnniversaryText
		{
			set
			{
				// Null keeps the row's blank label; the text goes to the check box's own caption
				// instead.
				ShowRow(cePremiumIncreaseOnAnniversary, "PremiumIncreaseOnAnniversary", null);
				cePremiumIncreaseOnAnniversary.Properties.Caption = value;
			}
		}

		public IEnumerable<PhaseIn> PhaseIns
		{
			set { cbePhaseIn.AddItems(value); }
		}

		public IEnumerable<PaymentMethodType> PaymentMethods
		{
			set { cbePaymentMethod.AddItems(value); }
		}

		public IEnumerable<Frequency> Frequencies
		{
			set
			{
				cbeFrequency.AddItems(value);
				ShowRow(cbeFrequency, "Frequency", null);
			}
		}

		public IEnumerable<StopOrderInfo> StopOrderCompanies
		{
			set
			{
				cbeStopOrderCompany.AddItems(value);
				ShowRow(cbeStopOrderCompany, "StopOrderCompany", null);
			}
		}

		public bool ShowEducationInflation
		{
			set
			{
				// Only true acts; false leaves the row as it is, which is hidden unless it was
				// shown before.
				if (value)
					ShowRow(ceEducationInflation, "EducationInflation", null);
			}
		}

		public bool ShowDOENote
		{
			set { lblDOENote.Visible = value; }
		}

		public bool ShowCPNote
		{
			set { lblCPNote.Visible = value; }
		}

		public string CurrentContributionNoteText
		{
			set { lblCPNote.Text = value; }
		}

		public bool TransferInPolicyNumber
		{
			set
			{
				if (value)
					ShowRow(tePolicyNumber, "PolicyNumber", null);
			}
		}

		#endregion

		private Label RowLabel(Control editor)
		{
			// Works for editors placed by AddRow, whose row holds a Label in column 0; any other
			// control there would fail the cast.
			return (Label)tlpAgreement.GetControlFromPosition(0, tlpAgreement.GetRow(editor));
		}

		/// <summary>
		/// Binds the editor to the member of the agreement (once) and shows its row; a null text
		/// keeps the label as it is.
		/// </summary>
		private void ShowRow(BaseEdit editor, string member, string text)
		{
			// The binding is added on the first call only, since Windows Forms rejects a second
			// binding of EditValue on the same control; later calls just update the label and
			// visibility.
			if (editor.DataBindings["EditValue"] == null)
				editor.DataBindings.Add(new Binding("EditValue", obsView, member, true, DataSourceUpdateMode.OnPropertyChanged));
			var label = RowLabel(editor);
			if (text != null)
				label.Text = text;
			// Label and editor are shown together, because AddRow hid both for a hidden row.
			label.Visible = editor.Visible = true;
		}

		private void AddRow(string text, Control editor, bool visible)
		{
			// The post-increment yields the new row's index, 0 on the first call, while RowCount
			// grows so that the row exists before controls are placed in it.
			var row = tlpAgreement.RowCount++;
			tlpAgreement.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpAgreement.Controls.Add(new Label { Text = text, AutoSize = true, Visible = visible, Anchor = AnchorStyles.Left }, 0, row);
			editor.Width = 200;
			editor.Visible = visible;
			tlpAgreement.Controls.Add(editor, 1, row);
		}

		/// <summary>
		/// Payment and DateOfEntry keep the default update mode, so their values reach the
		/// agreement when the editor validates, while the other bound editors write on every
		/// change.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpAgreement = new TableLayoutPanel();
			this.ceIncluded = new CheckEdit();
			this.lblPaymentAmountNote = new Label();
			this.tePayment = new TextEdit();
			this.deDateOfEntry = new DateEdit();
			this.cbePaymentMethod = new ComboBoxEdit();
			this.cbePhaseIn = new ComboBoxEdit();
			this.cbeFrequency = new ComboBoxEdit();
			this.tePremiumIncreaseRate = new TextEdit();
			this.tePremiumIncreaseMonth = new TextEdit();
			this.cePremiumIncreaseOnAnniversary = new CheckEdit();
			this.cbeStopOrderCompany = new ComboBoxEdit();
			this.ceEducationInflation = new CheckEdit();
			this.tePolicyNumber = new TextEdit();
			this.lblDOENote = new Label();
			this.lblCPNote = new Label();
			((ISupportInitialize)(this.obsView)).BeginInit();
			((ISupportInitialize)(this.eepView)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpAgreement
			// 
			this.tlpAgreement.AutoScroll = true;
			this.tlpAgreement.ColumnCount = 2;
			this.tlpAgreement.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			this.tlpAgreement.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpAgreement.Dock = DockStyle.Fill;
			this.tlpAgreement.Name = "tlpAgreement";
			// Sized as the view, so that the rows' boxes keep their width when the view scales them.
			this.tlpAgreement.Size = new Size(480, 420);
			// 
			// obsView
			// 
			this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Agreements.Agreement);
			this.ceIncluded.DataBindings.Add(new Binding("EditValue", this.obsView, "Included", true, DataSourceUpdateMode.OnPropertyChanged));
			this.tePayment.DataBindings.Add(new Binding("EditValue", this.obsView, "Payment", true));
			this.deDateOfEntry.DataBindings.Add(new Binding("EditValue", this.obsView, "DateOfEntry", true));
			this.cbePaymentMethod.DataBindings.Add(new Binding("EditValue", this.obsView, "PaymentMethod", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbePhaseIn.DataBindings.Add(new Binding("EditValue", this.obsView, "PhaseIn", true, DataSourceUpdateMode.OnPropertyChanged));
			this.ceEducationInflation.Properties.Caption = "Education inflation";
			this.lblPaymentAmountNote.AutoSize = true;
			this.lblDOENote.AutoSize = true;
			this.lblDOENote.Text = "The date of entry is the date on which the investment starts.";
			this.lblCPNote.AutoSize = true;
			AddRow("", this.ceIncluded, true);
			AddRow("Payment", this.tePayment, true);
			AddRow("", this.lblPaymentAmountNote, false);
			AddRow("Payment method", this.cbePaymentMethod, true);
			AddRow("Frequency", this.cbeFrequency, false);
			AddRow("Date of entry", this.deDateOfEntry, true);
			AddRow("", this.lblDOENote, false);
			AddRow("Phase in", this.cbePhaseIn, true);
			AddRow("Premium increase rate", this.tePremiumIncreaseRate, false);
			AddRow("Premium increase month", this.tePremiumIncreaseMonth, false);
			AddRow("", this.cePremiumIncreaseOnAnniversary, false);
			AddRow("Stop order company", this.cbeStopOrderCompany, false);
			AddRow("", this.ceEducationInflation, false);
			AddRow("Policy number", this.tePolicyNumber, false);
			AddRow("", this.lblCPNote, false);
			// 
			// InvestmentAgreementView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tlpAgreement);
			this.Name = "InvestmentAgreementView";
			this.Size = new Size(480, 420);
			((ISupportInitialize)(this.obsView)).EndInit();
			((ISupportInitialize)(this.eepView)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
