/*
 * Contract for an alternate set of IRP inputs (education, relationship, birth date, monthly income
 * and net assets) plus the CalculateAlternateIRPRating flag. PersonInterop exposes it by wrapping
 * the person's AlternateIRPDetails with DynamicInterfaceWrapper.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Types;

    [Guid("6D1E4C35-F9C3-462f-B18F-480418A73242")]
    public interface IAlternateIRPDetails
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        bool CalculateAlternateIRPRating { get; set; }

        int Education { get; [Collection(typeof(EducationStatuses))] set; }

        string Relationship { get; [Collection(typeof(AlternateIRPRelationships))] set; }

        DateTime DateOfBirth { get; set; }

        decimal MonthlyIncome { get; set; }

        decimal NetAssets { get; set; }

    }
}
