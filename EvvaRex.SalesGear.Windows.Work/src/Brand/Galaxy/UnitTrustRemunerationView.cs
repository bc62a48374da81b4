/*
 * Shows an upfront and a trail remuneration percentage, each bound through its own object binding
 * source to a percent editor laid out in the designer part. Setting Upfront or Trail swaps that
 * source's data and sets the editor's percent mask to the agreement's decimal count. DisableAll
 * passes one flag to all six property state providers, then resets the view and remuneration
 * binding sources so the bound editors are read again. Callers set the VAT note and trail label
 * text through setters.
 */
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
    public partial class UnitTrustRemunerationView : UnitTrustRemunerationViewGen, IUnitTrustRemunerationView
    {
        #region Constructor

        public UnitTrustRemunerationView()
        {
            InitializeComponent();
        }

        #endregion

        #region IUnitTrustRemunerationView Members

        public override void Activate()
        {
            base.Activate();
        }

        public bool ShowVATNote
        {
            // Never takes the note out of the layout and Always puts it back.
            set { lciVATNote.Visibility = value == true ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never; }
        }

        public string VATNoteText
        {
            set { lciVATNote.Text = value; }
        }

        public Remuneration Upfront
        {
            get { return obsRemUpfront.DataSource as Remuneration; }
            set 
            { 
                obsRemUpfront.DataSource = value;
                if (value != null)
                {
                    // For example, NumberOfDecimals 3 gives mask "P3", so 0.125 shows as 12.500%.
                    // A null value keeps the previous mask, which starts as the designer's "P2".
                    edtUpfront.Properties.Mask.EditMask = string.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public Remuneration Trail
        {
            get { return obsRemTrail.DataSource as Remuneration; }
            set 
            { 
                obsRemTrail.DataSource = value;
                if (value != null)
                {
                    // Same rule as Upfront: the decimal count sets the trail mask, and null leaves
                    // it unchanged.
                    edtTrail.Properties.Mask.EditMask = string.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public string TrailName
        {
            get { return lblTrailName.Text; }
            set { lblTrailName.Text = value; }
        }        

        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);

            eepRemAllIn.DisableAll = disabled;
            eepRemDistribution.DisableAll = disabled;
            eepRemElite.DisableAll = disabled;
            eepRemEliteAdditional.DisableAll = disabled;
            eepRemTrail.DisableAll = disabled;
            eepRemUpfront.DisableAll = disabled;

            // The flags are set first, so the bindings are reset after the state has changed.
            obsView.ResetBindings(false);
            obsRemDistribution.ResetBindings(false);
            obsRemElite.ResetBindings(false);
            obsRemEliteAdditional.ResetBindings(false);
            obsRemTrail.ResetBindings(false);
            obsRemUpfront.ResetBindings(false);
        }

        #endregion

    }
}
