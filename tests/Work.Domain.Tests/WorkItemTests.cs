/*
 * Tests a Namibian unit trust quote for one client and one intermediary: its pricing, saving,
 * lookup by intermediary, and export to a file and import back, plus a rule on a second category's
 * once-off debit order. xUnit builds a new instance for each test, so every test gets its own Work
 * and its own quote, and Dispose releases that Work afterwards. The constructor saves the client
 * and the intermediary, builds the quote, adds the client's role, pays 100000 and splits it over
 * the funds. The tests then save the quote through _work.Works or build their own item.
 */
using System;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using Xunit;

namespace WorkTests
{
    /// <summary>
    /// A quote of the Namibian unit trust category (reference data) for a client and an adviser, built as the new-work
    /// wizard builds it (015 WorkItemBuilder), with a lump sum split equally over the payment's two funds.
    /// </summary>
    public sealed class WorkItemTests : IDisposable
    {
        private readonly Work _work = new Work();
        private readonly Person _client;
        private readonly Intermediary _intermediary;
        private readonly WorkItem _workItem;

        public WorkItemTests()
        {
            _client = _work.Domain.Parties.New<Person>();
            _client.FirstNames = "Maria";
            _client.Surname = "Shikongo";
            _client.DateOfBirth = new DateTime(1975, 6, 1);
            _work.Domain.Parties.SaveChanges(_client);
            _intermediary = _work.Domain.Intermediaries.NewIntermediary();
            _intermediary.Code = "5120";
            _intermediary.Person = _work.Domain.Parties.New<Person>();
            _intermediary.Person.Surname = "Nghipandulwa";
            _intermediary.SalesOffice = _work.Domain.Intermediaries.NewSalesOffice();
            _intermediary.SalesOffice.Territory = Territories.Namibia;
            _work.Domain.Intermediaries.SaveChanges(_intermediary);

            var category = CategoryInfos.Items["UT_QUOTE_NAM"];
            // The builder gets the category, the brand row whose Id is category.InfoId, and the
            // saved intermediary.
            var builder = new WorkItemBuilder(category, _work.Container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), _intermediary, _work.Container);
            // Single() throws unless the category offers exactly one product, so a change in that
            // reference data fails here, before any test runs.
            builder.AddItem(builder.AvailableItems.Single());
            builder.AddParty(_client);
            // The item is created with a null start date.
            _workItem = (WorkItem)builder.Create(null);
            _workItem.Description = "Retirement top-up";
            _workItem.Contracts.Single().AddRole(RoleType.CP, _client);
            var single = LumpSum(_workItem);
            single.Payment = 100000;
            // Funds are selected in Id order so the selection is the same on every run; the two
            // funds split to 50 each, as both tests assert.
            foreach (var fund in single.Info.AllowedFunds.OrderBy(f => f.Id))
                single.SelectFund(fund);
            CalcWrapper.SplitAllocationsEquallyAcrossFunds(single, 2, false);
        }

        private static SingleAgreement LumpSum(WorkItem workItem)
        {
            // Each Single() throws if there is more than one contract, product or single
            // agreement, so the helper also checks the item's shape.
            return workItem.Contracts.Single().Products.Single().Agreements.OfType<SingleAgreement>().Single();
        }

        [Fact]
        public void WorkItemIsPricedSavedAndFoundByItsIntermediary()
        {
            var contract = _workItem.Contracts.Single();
            var product = contract.Products.Single();
            var single = LumpSum(_workItem);

            // Payment less the upfront admin fee (the product's territory band of UpfrontAdminFeeAmt: 1%) and the
            // initial adviser fee (3%, with the VAT of the product code's territory added for this product code).
            decimal adminFee = CalcWrapper.CalcUpfrontAdminFeeAmountSingle(_intermediary, contract, product);
            // The adviser fee is 3% of the payment with VAT added. For example, a VATRate of 15
            // would give 100000 * 3 * 1.15 / 100 = 3450.
            decimal adviserFee = 100000 * 3 * (1 + ((IProductCode)product.Info.ProductCode).Territory.VATRate / 100) / 100;
            Assert.Equal(new[] { 50m, 50m }, single.Funds.Select(f => f.Split.Value));
            Assert.Equal(1000m, adminFee);
            // The net investment is the payment less both fees: 100000 - 1000 - adviserFee.
            Assert.Equal(100000 - adminFee - adviserFee, CalcWrapper.CalcNettInvestment(_intermediary, contract, product, single));

            _work.Works.SaveChanges(_workItem);
            // After Forget the item is found again through its intermediary, and the asserts
            // compare its values (category, client id, payment, splits), not the instance.
            _work.Domain.Forget();
            var saved = (WorkItem)_work.Works.GetAllByIntermediary(_intermediary).Single();

            Assert.Equal(CategoryInfos.Items["UT_QUOTE_NAM"], saved.Category);
            Assert.Equal(_client.Id, saved.Parties.Single().Id);
            Assert.Equal(100000m, LumpSum(saved).Payment);
            Assert.Equal(new[] { 50m, 50m }, LumpSum(saved).Funds.Select(f => f.Split.Value));
        }

        /// <summary>
        /// Exported with the program's build version (set by Work), deleted, and imported under a new number.
        /// </summary>
        [Fact]
        public void WorkItemSavedToDiscIsLoadedBackUnderANewNumber()
        {
            _work.Works.SaveChanges(_workItem);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
            // VersionNumber is set before SaveToDisc, so the file carries it.
            _workItem.VersionNumber = "3.1.0.0";
            _work.Works.SaveToDisc(_workItem, path);
            // The item is deleted before the load, so the load adds a new record rather than
            // matching the stored one.
            _work.Works.Delete(_workItem);

            var loaded = (WorkItem)_work.Works.LoadFromDisc(path);
            // The temp file is removed straight after the load, so a failing assert below leaves
            // no file behind.
            File.Delete(path);

            Assert.NotEqual(_workItem.Id, loaded.Id);
            // The imported item takes the next work number: a quote numbered 7 loads back as 8.
            Assert.Equal(_workItem.WorkNumber + 1, loaded.WorkNumber);
            Assert.Equal("Retirement top-up", loaded.Description);
            Assert.Equal(_workItem.Category, loaded.Category);
            Assert.Equal(_intermediary.Id, loaded.PrimaryIntermediary.Id);
            Assert.Equal(new[] { 50m, 50m }, LumpSum(loaded).Funds.Select(f => f.Split.Value));
        }

        /// <summary>
        /// A TELRIVIO plan (its start dates by the default rules here) with a small lump sum and, after it, a once-off
        /// debit order over the limit of 2 million: the rule on large once-off debit orders fails.
        /// </summary>
        [Fact]
        public void OnceOffDebitOrderOverTheLimitAfterASmallLumpSumFailsTheRule()
        {
            // The three start-date strategies are registered under the name "EldaLix" before the
            // TELRIVIO builder is made, each backed by a static method of DefaultAgreement.
            _work.Container.RegisterInstance<MinStartDateStrategy>("EldaLix", new MinStartDateStrategy(DefaultAgreement.GetMinStartDate))
                .RegisterInstance<MaxStartDateStrategy>("EldaLix", new MaxStartDateStrategy(DefaultAgreement.GetMaxStartDate))
                .RegisterInstance<DefaultStartDateStrategy>("EldaLix", new DefaultStartDateStrategy(DefaultAgreement.GetDefaultStartDate));
            var category = CategoryInfos.Items["TELRIVIO_SA"];
            var builder = new WorkItemBuilder(category, _work.Container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), _intermediary, _work.Container);
            // Single() with the description picks the one "Flexible Plan" and throws if that name
            // is missing or appears twice.
            builder.AddItem(builder.AvailableItems.Single(p => p.Description == "Flexible Plan"));
            var product = ((WorkItem)builder.Create(null)).Contracts.Single().Products.Single();
            product.Agreements.OfType<SingleAgreement>().Single().Payment = 50000;
            var debitOrder = product.Agreements.OfType<RecurringAgreement>().Single();
            debitOrder.Included = true;
            debitOrder.PaymentMethod = PaymentMethodTypes.OnceOffDebitOrder;
            // The debit order of 3000000 is over the 2 million limit, while the lump sum of 50000
            // stays small.
            debitOrder.Payment = 3000000;
            var rule = new EvvaRex.SalesGear.Core.Rule();

            // RuleAboveOneMillion reports its result through the Rule passed in, so the assert
            // reads rule.Status.
            product.RuleAboveOneMillion(debitOrder, rule);

            Assert.Equal(EvvaRex.SalesGear.Core.Status.Critical, rule.Status);
        }

        public void Dispose()
        {
            _work.Dispose();
        }
    }
}
