/*
 * Shows a modal dialog over a CoreFundInfo subject. Execute ignores its parameters and returns
 * whatever the view's own Execute returns.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Funds
{
    public class FundAssetInfoPresenter : SubjectPresenter<IFundAssetInfoView, CoreFundInfo>, IModalPresenter
    {
        public FundAssetInfoPresenter(IFundAssetInfoView view) : base(view) { }

        #region IModalPresenter Members

        public bool Execute(params object[] parameters)
        {
            var dialogResult = View.Execute();
            return dialogResult;
        }

        #endregion
    }
}
