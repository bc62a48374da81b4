/*
 * Declares the COM-facing contracts that expose intermediaries, their sales offices, profiles and
 * commission payment options across the interop boundary. IIntermediaryInterop and
 * ISalesOfficeInterop are navigation roots. Each returns its plain data interface through This and
 * links to related person, office, profile and commission objects. IIntermediaryServiceInterop is
 * the entry point: it looks an intermediary up by code or lists all of them. Every interface
 * carries a fixed Guid so COM clients bind to a stable identity, and several setters are tagged
 * with a Collection attribute naming the reference type their values come from.
 */
using System;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.Intermediary
{
    [Guid("7C8C16CF-0AF2-4d93-A82F-340BE9EDEF75")]
    public interface IIntermediary : IHYCrossPlatformInterface
    {
        decimal DefaultCommission { get; set; }

        /// <summary>
        /// Unlike the string-typed coded fields in this file, CommissionFrequency is held as an
        /// int, while its setter still names the Frequencies collection.
        /// </summary>
        int CommissionFrequency { get; [Collection(typeof (Frequencies))] set; }

        string Code { get; set; }
        string AccreditationNumber { get; set; }
        string ExternalPrefix { get; set; }
        string RMMBrokerCode { get; set; }
        bool ElectronicSubmission { get; set; }

        string IntermediaryType { get; [Collection(typeof (IntermediaryTypes))] set; }

        /// <summary>
        /// QualityCategory has no setter, so COM clients can read it but never assign it through
        /// this interface.
        /// </summary>
        string QualityCategory { get; }
    }

    [Guid("2DE0DA74-EAC7-4377-8CB5-1C2F5DF10C1B")]
    public interface IIntermediaryCommissionPaymentOption : IHYCrossPlatformInterface
    {
        CommissionPaymentOptionType ChosenCommissionPaymentOption { get; set; }
        decimal UpfrontPercentage { get; set; }
        decimal AsAndWhenPercentage { get; set; }
        AsAndWhenCommissionPaidOverType AsAndWhenCommissionPaidOver { get; set; }
    }

    /// <summary>
    /// Only this interface and ISalesOffice are explicitly marked ComVisible(true) in this file.
    /// </summary>
    [Guid("2FFEF96B-30AF-46b0-8733-C816A8BF6F18")]
    [ComVisible(true)]
    public interface IIntermediaryInterop : IHYCrossPlatformInterface
    {
        string Code { get; set; }
        /// <summary>
        /// This gives the data view of the same intermediary, while the other members reach related
        /// objects.
        /// </summary>
        IIntermediary This { get; }
        IPersonInterop Person { get; }
        ISalesOfficeInterop SalesOffice { get; }
        IIntermediaryProfile Profile { get; }
        IIntermediaryCommissionPaymentOption CommissionPaymentOption { get; }
    }

    [Guid("C220279D-AE29-441b-B2B4-B1BB7E02D911")]
    public interface IIntermediaryProfile : IHYCrossPlatformInterface
    {
        /// <summary>
        /// Every profile member is get-only, so the profile is read-only through this contract.
        /// </summary>
        int MaxStatus { get; }
        bool ExclusiveAllIn { get; }
        bool RetirementFunds { get; }
        bool Matador { get; }
        bool EliteMatador { get; }
        decimal GalaxyDiscount { get; }
        decimal IFDiscount { get; }
    }

    [Guid("150FA3AE-B656-498a-8F78-754A5C5FAD78")]
    public interface IIntermediaryServiceInterop : IHYCrossPlatformInterface
    {
        /// <summary>
        /// The shown implementation left-pads the code with zeros to six characters before looking
        /// it up.
        /// </summary>
        IIntermediaryInterop FindByCode(string code);
        string[] AllNames();
    }

    [Guid("51053D5B-F962-412d-87D8-A65507BDE816")]
    [ComVisible(true)]
    public interface ISalesOffice : IHYCrossPlatformInterface
    {
        string BranchName { get; set; }

        string Region { get; [Collection(typeof (Regions))] set; }

        string OtherRegion { get; set; }

        string Territory { get; [Collection(typeof (Territories))] set; }

        /// <summary>
        /// Channel is an int, like CommissionFrequency, while the other coded office fields are
        /// strings.
        /// </summary>
        int Channel { get; [Collection(typeof (Channels))] set; }

        string BrokerType { get; [Collection(typeof (BrokerTypes))] set; }

        string BankBrokerType { get; [Collection(typeof (BankBrokerTypes))] set; }

        string SubmitterBranchName { get; set; }
        string BrokerageName { get; set; }
        string SalesCentreCode { get; set; }

        string GroupSchemeType { get; [Collection(typeof (GroupSchemeTypes))] set; }
    }

    [Guid("DD6B7931-AF93-4656-8D00-B11A807F6DAE")]
    public interface ISalesOfficeInterop : IHYCrossPlatformInterface
    {
        ISalesOffice This { get; }
        /// <summary>
        /// The shown implementation returns null for SalesManager or Submitter when the office has
        /// none.
        /// </summary>
        IPersonInterop SalesManager { get; }
        IPersonInterop Submitter { get; }
    }
}
