using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using Unity.Lifetime;

namespace WorkReports.Tests
{
    /// <summary>
    /// A work item for one brand's contract, built through the work domain's own classes (contract, product, single
    /// payment with one fund, the client as contracting party) and saved through the work service, on a
    /// new database of the SQL Server stand-in. The brand's contract, product, payment and fund rows are the reference
    /// data the program reads; the test writes the few it needs.
    /// </summary>
    public sealed class WorkItemFixture : IDisposable
    {
        /// <summary>
        /// The calculators read their rate tables through one connection for the whole process (CalcDatabase): a
        /// database of their own in the data directory serves them, on a stand-in whose address their connection
        /// setting (CalcDB, which the test host under Mono reads from no configuration file) is given here.
        /// </summary>
        private static readonly TcpListener CalculationsServer = EvvaRex.SqlServerStandin.Program.Start(0);
        private static readonly Data.Tests.Database Calculations = OpenCalculations();

        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        private string _brand;

        private static Data.Tests.Database OpenCalculations()
        {
            var database = new Data.Tests.Database();
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.GetDirectoryName(new SqlConnectionStringBuilder(database.ConnectionString).AttachDBFilename));
            var settings = (ApplicationSettingsBase)Type.GetType("EvvaRex.SalesGear.Calculators.Properties.Settings, EvvaRex.SalesGear.Calculators")
                .GetProperty("Default").GetValue(null, null);
            settings["CalcDB"] = "Data Source=127.0.0.1," + ((IPEndPoint)CalculationsServer.LocalEndpoint).Port
                + ";AttachDbFilename={0};Integrated Security=False;User ID=sa;Password=sa;Connect Timeout=30";
            return database;
        }

        public WorkItemFixture()
        {
            Container.RegisterType<IWorkService, WorkService>(new ContainerControlledLifetimeManager())
                .RegisterType<Contract, SimpleContract>("Simple")
                .RegisterType<Product, SimpleInvestmentProduct>("InvestmentProduct")
                .RegisterType<Product, RetirementProduct>("RetirementProduct")
                .RegisterType<Agreement, SingleAgreement>(AgreementType.Single.ToString())
                .RegisterType<Role, ContractingPartyRole>(RoleType.CP.ToString())
                .RegisterType<ICodeHelper, CodeHelper>(new ContainerControlledLifetimeManager());
        }

        public IUnityContainer Container
        {
            get { return _domain.Container; }
        }

        /// <summary>
        /// Writes the brand's reference rows: contract 1 allows product 1 (its type and product code as given) with
        /// one single payment of the given amount, an initial adviser fee of the given percentage, invested in one fund
        /// with the given asset management fee.
        /// </summary>
        public void AddBrand(string brand, string productClass, string productType, string productCode, decimal payment, decimal adviserFee, decimal assetManagementFee)
        {
            _brand = brand;
            // The program's reference data may ship the category already.
            Sql("INSERT INTO CategoryInfo (Id, Description, CanLoad) SELECT @p0, @p0, 1 WHERE NOT EXISTS (SELECT Id FROM CategoryInfo WHERE Id = @p0)", brand);
            Sql("INSERT INTO BrandInfo (Id, Type, NameEnglish) VALUES (1, @p0, @p0)", brand);
            Sql("INSERT INTO RoleInfo (Id, Type, Description) VALUES (1, @p0, 'Contracting party')", (int)RoleType.CP);
            Sql("INSERT INTO CoreFundInfo (Id, ILBDCode, Name, AssetManagementFee, UnderlyingFOFFee, Territory) VALUES (1, 'BAL', 'Balanced Fund', @p0, 0, @p1)",
                assetManagementFee, Territories.id_SouthAfrica);
            Sql("INSERT INTO ContractGroupFundInfo (Id, CoreFundId, GuaranteeRate) VALUES (1, 1, 0)");
            Sql("INSERT INTO AgreementInfo (Id, ClassName, Type, Description, DefaultIncluded, Active, DisplayOrder, DefaultPayment, DefaultPaymentMethod, DefaultFundId) VALUES (1, 'AgreementInfo', @p0, 'Once-off', 1, 1, 1, @p1, 'Deposit', 1)",
                (int)AgreementType.Single, payment);
            Sql("INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (1, 1, 1, 1)");
            Sql("INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard) VALUES (1, 'UpfrontRemunerationFee', 0, 0, 0)");
            Sql("INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId) VALUES (1, 'Initial adviser fee', @p0, 0, 3, 2, 0, @p0, 1)",
                adviserFee);
            Sql("INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (1, 1)");
            Sql("INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, Territory, DefaultIncluded, Active, DisplayOrder) VALUES (1, @p0, @p1, @p2, @p2, @p3, 1, 1, 1)",
                productClass, productType, productCode, Territories.id_SouthAfrica);
            Sql("INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (1, 1)");
            Sql("INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, AllowPerson, LowProjectionRate, HighProjectionRate) VALUES (1, 'ContractInfo', 1, @p0, 'Simple', @p1, 1, 1, 6, 10)",
                Territories.id_SouthAfrica, brand);
            Sql("INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (1, 1)");
            Sql("INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (1, 1)");
        }

        /// <summary>
        /// The client and the adviser, saved through their services; the work item with the brand's contract and
        /// product, its default payment and fund, saved through the work service.
        /// </summary>
        public WorkItem NewWorkItem(Title title, string firstNames, string surname, Gender gender)
        {
            var client = _domain.Parties.New<Person>();
            client.Title = title;
            client.FirstNames = firstNames;
            client.Surname = surname;
            client.Gender = gender;
            client.DateOfBirth = new DateTime(1970, 3, 14);
            _domain.Parties.SaveChanges(client);

            var intermediary = _domain.Intermediaries.NewIntermediary();
            intermediary.Code = "4711";
            var adviser = _domain.Parties.New<Person>();
            adviser.FirstNames = "Anna";
            adviser.Surname = "Botha";
            intermediary.Person = adviser;
            intermediary.SalesOffice = _domain.Intermediaries.NewSalesOffice();
            intermediary.SalesOffice.Territory = Territories.SouthAfrica;
            intermediary.SalesOffice.Channel = Channels.BD;
            _domain.Intermediaries.SaveChanges(intermediary);

            var works = Container.Resolve<IWorkService>();
            var workItem = (WorkItem)works.NewWorkItem(WorkKind.Quotation);
            workItem.Description = "Quote";
            workItem.Category = Container.Resolve<IReadOnlyRepository<CategoryInfo>>().GetAll().Single(category => category.Id == _brand);
            workItem.PrimaryIntermediary = intermediary;
            workItem.Parties.Add(client);
            workItem.PrimaryParty = client;

            var contractInfo = Container.Resolve<IReadOnlyRepository<ContractInfo>>().GetAll().Single(info => info.Brand.Id == 1);
            var productInfo = contractInfo.AllowedProducts.Single();
            UseDefaultStrategies(productInfo);
            var product = workItem.AddProduct(contractInfo.Brand, productInfo);
            product.GetParent<Contract>().AddRole(RoleType.CP, client);

            works.SaveChanges(workItem);
            // Read from the session: read anew from the database, an agreement's funds are set before its parent and
            // its rules fail (043's mapping), so the saved work item is used as it stands.
            return (WorkItem)works.GetById(workItem.Id);
        }

        /// <summary>
        /// Nothing in the work domain sets the infos' strategies yet (their mappings store none), nor an investment
        /// product's withdrawals: the program's default strategies (026 StrategyConfiguration, "Default") and no
        /// withdrawals stand in until it does.
        /// </summary>
        private static void UseDefaultStrategies(ProductInfo productInfo)
        {
            Set(productInfo, "GetAdminFeeDiscounts", new AdminFeeDiscountsStrategy(DefaultProduct.GetAdminFeeDiscounts));
            if (productInfo is InvestmentProductInfo)
            {
                Set(productInfo, "AllowedWithdrawals", new HashSet<WithdrawalInfo>());
            }
            foreach (var info in productInfo.AllowedAgreements)
            {
                Set(info, "GetDefaultStartDate", new DefaultStartDateStrategy(DefaultAgreement.GetDefaultStartDate));
                Set(info, "GetMinStartDate", new MinStartDateStrategy(DefaultAgreement.GetMinStartDate));
                Set(info, "GetMaxStartDate", new MaxStartDateStrategy(DefaultAgreement.GetMaxStartDate));
                Set(info, "GetMinPayment", new MinPaymentStrategy(DefaultAgreement.GetMinSinglePayment));
                Set(info, "GetMaxPayment", new MaxPaymentStrategy(DefaultAgreement.GetMaxPayment));
                Set(info, "GetRemunerationAllowed", new RemunerationStrategy(DefaultRemuneration.GetRemunerationsAllowed));
            }
        }

        private static void Set(object info, string property, object strategy)
        {
            info.GetType().GetProperty(property).SetValue(info, strategy, null);
        }

        private void Sql(string sql, params object[] values)
        {
            var query = Container.Resolve<SessionManager>().Session.CreateSQLQuery(sql.Replace("@p", ":p"));
            for (int i = 0; i < values.Length; i++)
            {
                query.SetParameter("p" + i, values[i]);
            }
            query.ExecuteUpdate();
        }

        public void Dispose()
        {
            _domain.Dispose();
        }
    }
}
