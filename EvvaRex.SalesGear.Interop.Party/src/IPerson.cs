/*
 * Contracts for a natural person. IPerson holds naming, identity document, occupation, income,
 * language, family, demographic, citizenship and employment fields, many of them tagged with a
 * reference collection. IPersonInterop is the COM-visible wrapper that exposes that view through
 * This, along with three daily activity answers, the alternate IRP details and a read-only
 * nickname. PersonInterop implements the wrapper.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party.Info;
    using EvvaRex.SalesGear.Reference.Shared;
    using System;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Core.Types;

    [Guid("477F4EC8-4CCE-433f-9426-79BA430578E3")]
    public interface IPerson :
        BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {
        string Surname { get; set; }
        string PreviousSurname { get; set; }
        string FirstNames { get; set; }

        string NickName { get; set; }

        string Initials { get; }

        DateTime DateOfBirth { get; set; }

        string Title { get; [Collection(typeof(Titles))] set; }

        string Suffix { get; [Collection(typeof(SuffixTitles))] set; }

        string IDType { get; [Collection(typeof(IDTypes))] set; }

        string IDNumber { get; set; }

        string PassportNumber { get; set; }

        string PlaceOfIssue { get; set; }

        DateTime DateOfIssue { get; set; }
        DateTime ExpiryDate { get; set; }

        string Occupation { get; [Collection(typeof(OccupationInfos))] set; }

        OccupationClass OccupationClass { get; set; }

        /// <summary>
        /// DisabilityClass can only be read, while OccupationClass can also be set.
        /// </summary>
        DisabilityClass DisabilityClass { get; }

        decimal MonthlyIncome { get; set; }
        decimal NetAssets { get; set; }

        string Language { get; [Collection(typeof(Languages))] set; }

        string HomeLanguage { get; [Collection(typeof(Languages))] set; }

        string Gender { get; [Collection(typeof(Genders))] set; }

        string MaritalStatus { get; [Collection(typeof(MaritalStatusses))] set; }

        DateTime MarriageDate { get; set; }

        /// <summary>
        /// This is a method rather than a property because the result depends on the start date the
        /// caller passes.
        /// </summary>
        int AgeNextBirthday(DateTime startdate);

        string Race { get; [Collection(typeof(Races))] set; }

        bool Smoker { get; set; }

        /// <summary>
        /// Education is an int even though its setter is tagged with EducationStatuses, the same as
        /// IAlternateIRPDetails.Education.
        /// </summary>
        int Education { get; [Collection(typeof(EducationStatuses))] set; }
        string Nationality { get; [Collection(typeof(Nationalities))] set; }
        string Citizenship { get; [Collection(typeof(Countries))] set; }
        string CountryOfResidence { get; [Collection(typeof(Countries))] set; }
        string NameOfEmployer { get; set; }
        string StaffCode { get; set; }
        bool EvvaRexStaff { get; set; }

        string CountryOfIssue { get; [Collection(typeof(CountriesOfIssue))] set; }
    }


    [Guid("5C17D864-9E7D-4df8-9D61-C699C5FAE13F")]
    [ComVisible(true)]
    public interface IPersonInterop
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        IPerson This { get; }
        /// <summary>
        /// Administration, Physical and Travel are the answers to the first, second and third daily
        /// activity questions, read through PersonInterop.Answer.
        /// </summary>
        decimal Administration { get; }
        decimal Physical { get; }
        decimal Travel { get; }

        IAlternateIRPDetails AlternateIRPDetails { get; }

        /// <summary>
        /// Read-only here for callers that hold only the wrapper; IPerson.NickName can also be set.
        /// </summary>
        string NickName { get; }

    }
}
