using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using Xunit;

namespace RiskTests
{
    /// <summary>
    /// The Greenlight contract quotes through the native engine's risk contract (FrontOfficeLibrary.dll), which is not
    /// here: the host below hands out an engine contract that records what the contract asks of it, so what runs is
    /// the managed side only.
    /// </summary>
    public class GreenlightContractTests
    {
        private sealed class Host : IInteropHost
        {
            public readonly List<Territory> Created = new List<Territory>();
            public readonly Engine Engine = new Engine();

            public bool Login(EvvaRex.SalesGear.Domain.Intermediary.Intermediary intermediary, UserMode userMode, bool adminMode) { throw new NotSupportedException(); }
            public IWorkItemBuilderInterop CreateBuilder(CategoryInfo category, bool template) { throw new NotSupportedException(); }
            public bool LoadWork(BaseWorkItem workItem) { throw new NotSupportedException(); }

            public IRiskContract CreateRiskContract(Territory territory)
            {
                Created.Add(territory);
                return Engine;
            }
        }

        private sealed class Engine : IRiskContract
        {
            public bool Quotes;
            public int Calculations;

            public bool Calculate() { Calculations++; return Quotes; }
            public float RiskScaling { get; set; }
            public bool ShowInteropMessages { set { } }
            public string Description { set { } }
            public DateTime DateOfEntry { get; set; }
            public string PaymentMethod { get; set; }
            public string StopOrderCompany { get; set; }
            public string ChosenCommissionPaymentOption { get; set; }
            public string AsAndWhenCommissionPaidOver { get; set; }
            public float AsAndWhenPercentage { get; set; }
            public bool IncludeAllCAPI { get; set; }
            public float UpfrontPercentage { get { return 0; } }
            public string[] AllowedPaymentMethodTypes { get { return new string[0]; } }
            public IRiskProduct[] Products { get { return new IRiskProduct[0]; } }
            public bool ExportToFinalisor(IFinalisorHelper session) { throw new NotSupportedException(); }
            public bool IsValid() { throw new NotSupportedException(); }
            public IRiskProduct CreateProduct(string productCode, string sellType, string license) { throw new NotSupportedException(); }
            public IRiskProduct CreateAccelerator(string productCode, string sellType, string license, IRiskProduct parentProduct) { throw new NotSupportedException(); }
            public string GetReportData(string reportName, string language) { throw new NotSupportedException(); }
            public bool TrySetContractingParty(string partyId) { throw new NotSupportedException(); }
            public bool TrySetBusinessEntity(string partyId) { throw new NotSupportedException(); }
            public void DeselectContractingParty(string partyId) { throw new NotSupportedException(); }
        }

        [Fact]
        public void GreenlightContractCalculatesThroughOneSouthAfricanEngineContract()
        {
            var host = new Host();
            using (var domain = new Domain.Tests.Domain())
            {
                domain.Container.RegisterInstance<IInteropHost>(host)
                    .RegisterType<ICodeHelper, CodeHelper>();
                var contract = domain.Container.Resolve<GreenlightContract>();

                Assert.False(contract.Calculate());
                host.Engine.Quotes = true;
                Assert.True(contract.Calculate());

                Assert.Equal(new[] { Territories.SouthAfrica }, host.Created);
                Assert.Equal(2, host.Engine.Calculations);
            }
        }
    }
}
