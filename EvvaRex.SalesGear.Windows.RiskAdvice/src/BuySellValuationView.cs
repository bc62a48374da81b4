/*
 * Shows a client's party in a read-only button editor and passes it to a caller-supplied callback
 * when the editor's button is clicked. Setting AdviceClient stores the role and rebinds the
 * binding source whose Party property feeds the editor.
 */
using System;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Domain.Work.Roles;
using DevExpress.XtraEditors.Controls;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    /// <summary>
    /// BuySellValuationView class implementation of IBuySellValuationView
    /// </summary>
    public partial class BuySellValuationView : BuySellValuationSubjView, IBuySellValuationView
    {
        #region  fields

        private Role adviceClient;

        #endregion

        /// <summary>
        /// UserInterface class implementation of base class
        /// </summary>
        public BuySellValuationView()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Property that sets the context
        /// </summary>
        public Role AdviceClient
        {
            set
            {
                adviceClient = value;
                // Rebinding here refreshes the editor, whose EditValue is bound to this source's
                // Party property.
                obsAdviceItem.DataSource = value;
            }
        }

        public BusinessValuationPresenter ValuationPresenter
        {
            // Write-only; each assignment passes the presenter with the root layout group to the
            // base class.
            set { AddGroupedPresenter(value, lcgRoot); }
        }

        public Action<PartyCore> EditBusinessEntity { get; set; }

        #endregion

        #region Event Methods

        private void beBusinessEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // With no callback set, a click does nothing; AdviceClient must be set first, since
            // its Party is read here.
            if (EditBusinessEntity != null)
                EditBusinessEntity(adviceClient.Party);
        }

        #endregion
        
    }
}
