/*
 * Looks up funds on a product agreement loaded from the repository and returns each match as a new
 * FundInfoInterop. The single-fund lookups return null when the agreement finds no fund. The list
 * methods first resolve the intermediary by code and pass its Profile to the agreement's fund
 * filters.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class FundServiceInterop : IFundServiceInterop
    {
        private IRepository<AgreementInfo, int> _repository;
        private readonly IIntermediaryService _intermediaryService;

        public FundServiceInterop(IRepository<AgreementInfo, int> repository, IIntermediaryService intermediaryService)
        {
            _repository = repository;
            _intermediaryService = intermediaryService;
        }

        public IFundInfoInterop FindByCode(int productId, string code)
        {
            var info = _repository.GetById(productId);
            FundAgreementInfo fund = info.FindByILBDCode(code);

            return fund != null ? new FundInfoInterop(fund) : null;
        }

        /// <summary>
        /// Each call creates fresh FundInfoInterop objects, so their lazily built wrappers are not
        /// shared between calls. The list keeps the order returned by GetNormalFunds.
        /// </summary>
        public IFundInfoInterop[] GetAllFunds(int productId, string intermediaryCode)
        {
            var product = _repository.GetById(productId);
            var profile = _intermediaryService.GetByCode(intermediaryCode);
            var funds = new List<IFundInfoInterop>();
            foreach (var item in product.GetNormalFunds(profile.Profile, false))
                funds.Add(new FundInfoInterop(item.InnerFund));

            return funds.ToArray();
        }

        public IFundInfoInterop FindById(int productId, int id)
        {
            var info = _repository.GetById(productId);
            FundAgreementInfo fund = info.FindByCoreFundId(id);

            return fund != null ? new FundInfoInterop(fund) : null;
        }

        /// <summary>
        /// Unlike GetAllFunds, this lists the funds returned by GetIATFunds for the same profile,
        /// wrapping each item's InnerFund.
        /// </summary>
        public IFundInfoInterop[] GetAllCoreFunds(int productId, string intermediaryCode)
        {
            var product = _repository.GetById(productId);
            var profile = _intermediaryService.GetByCode(intermediaryCode);
            var funds = new List<IFundInfoInterop>();
            foreach (var item in product.GetIATFunds(profile.Profile, false))
                funds.Add(new FundInfoInterop(item.InnerFund));

            return funds.ToArray();
        }
    }
}
