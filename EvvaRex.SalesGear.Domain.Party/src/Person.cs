/*
 * Models a person party with personal, identity, occupation and marital details, each written
 * through the base class's SetValue. Unity calls Initialise after construction. It builds the
 * daily-activities rule and ties it both to Occupation and to the Selected value of every
 * DailyActivities answer, so editing either re-runs RuleActivities100Percent, which then sets or
 * clears OccupationClass. Methods tagged State decide whether a property is mandatory, optional or
 * hidden, based on ID type, marital status, occupation and territory. Methods tagged Rule validate
 * values and report broken statuses with resource messages, and some also write other properties,
 * such as Gender from Title and StaffCode from the staff flag.
 */
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Shared;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Party.Properties;
using System;
using EvvaRex.SalesGear.Reference.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvvaRex.SalesGear.Domain.Party
{
    public class Person : PartyCore
    {
        private DateTime? _dateOfbirth;
        
        private DateTime? _dateOfIssue;
        
        private DateTime? _expiryDate;

        private string _firstNames;

        private Gender _gender;

        private string _idNumber;

        private IDType _idType;

        private MaritalStatus _maritalStatus;

        private decimal? _monthlyIncome;

        private OccupationInfo _occupation;

        private string _passportNumber;

        private string _placeOfIssue;

        private string _previousSurname;

        private Race _race;

        private bool _smoker;

        private SuffixTitle _suffix;

        private string _surname;

        private Title _title;

        private DateTime? _marriageDate;

        private Nationality _nationality;

        private Country _citizenship;

        private Country _countryOfResidence;

        private bool? _evvaRexStaff;

        private string _staffCode;

        private decimal? _netAssets;

        private string _nickName;

        private Language _homeLanguage;

        private string _nameOfEmployer;

        /// <summary>
        /// Starts at class A, so a new person whose occupation is still unknown already has a class
        /// to report through the OccupationClass getter.
        /// </summary>
        private OccupationClass? _occupationClass = Info.OccupationClass.A;

        private DailyActivites _dailyActivities;
        /// <summary>
        /// Built in Initialise from RuleActivities100Percent. The same instance is registered on
        /// each DailyActivities collection and removed again when that collection is replaced, so
        /// it must exist before DailyActivities is first read.
        /// </summary>
        private Rule _dailyActivitiesRule;

        private EducationStatus _education = EducationStatuses.Grade12;

        /// <summary>
        /// Indexed by a class number. Item1 is compared with the answer held as numClients and
        /// Item2 with the answer held as percClientHours, and exceeding either moves the class up
        /// by one. Index 1, for example, gives the pair (30, 20).
        /// </summary>
        private static List<Tuple<decimal, decimal>> Adjustments = new List<Tuple<decimal, decimal>>
            {
                new Tuple<decimal,decimal>(20,10),
                new Tuple<decimal,decimal>(30,20),
                new Tuple<decimal,decimal>(40,30),
                new Tuple<decimal,decimal>(100,100),
            };

        private AlternateIRPDetails _alternateIRPDetails;

        private CountryOfIssue _countryOfIssue;

        private bool _isIntermediaryParty;

        #region Injetcion Midification
        /// <summary>
        /// Unity runs this during build-up. The rule is created before Occupation is assigned, and
        /// because _dailyActivities is still null at that point, the Occupation setter skips
        /// resetting answers. The extra registration makes a change to Occupation re-run the
        /// activities rule.
        /// </summary>
        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);
            _dailyActivitiesRule = Rules.CreateRule<object>(RuleActivities100Percent);
            Occupation = OccupationInfos.Unknown;
            this.Rules.RegisterRuleExtra(_dailyActivitiesRule, "Occupation");
        }

        #endregion

        #region Person's title
        [ExtraAttribute("FullName")]
        [CultureDisplayName("Title")]
        public virtual Title Title
        {
            get { return _title; }
            set { SetValue(ref _title, value); }
        }

        #endregion

        #region Surname

        [CultureDisplayName("Surname")]
        [ExtraAttribute("FullName")]
        public virtual String Surname
        {
            get { return _surname; }
            set { SetValue(ref _surname, value); }
        }

        #endregion

        #region First names

        [CultureDisplayName("FirstNames")]
        public virtual string FirstNames
        {
            get { return _firstNames; }
            set { SetValue(ref _firstNames, value); }
        }

        #endregion

        #region Nikename

        [CultureDisplayName("NickName")]
        public virtual string NickName
        {
            get { return _nickName; }
            set { SetValue(ref _nickName, value); }
        }

        #endregion

        #region Initials

        public virtual String Initials
        {
            get
            {
                // Null and empty first names both give an empty string rather than an exception
                // from Split.
                if (String.IsNullOrEmpty(FirstNames))
                {
                    return String.Empty;
                }

                var strBu = new StringBuilder();
                // Consecutive spaces produce empty entries, which the loop skips. For example,
                // "John  Peter" gives "JP".
                var words = FirstNames.Split(new[] { ' ' });
                foreach (var word in words)
                    if (!String.IsNullOrEmpty(word))
                        strBu.Append(word[0]);

                return strBu.ToString();
            }
        }

        #endregion

        #region Date of birth

        [CultureDisplayName("DateOfBirth")]
        public virtual DateTime? DateOfBirth
        {
            get { return _dateOfbirth; }
            // Goes through SetDateOfBirthValue rather than the plain SetValue used by the other
            // properties.
            set { SetDateOfBirthValue(ref _dateOfbirth, value); }
        }

        #endregion

        #region gender

        public virtual Gender Gender
        {
            get { return _gender; }
            set { SetValue(ref _gender, value); }
        }

        #endregion

        #region ID or passport number

        [CultureDisplayName("IDNumber")]
        public virtual String IDNumber
        {
            get { return _idNumber; }
            set { SetValue(ref _idNumber, value); }
        }

        [CultureDisplayName("PassportNumber")]
        public virtual String PassportNumber
        {
            get { return _passportNumber; }
            set { SetValue(ref _passportNumber, value); }
        }

        #endregion

        #region Passport of place and date of issue, expiry date

        [CultureDisplayName("PlaceOfIssue")]
        public virtual String PlaceOfIssue
        {
            get { return _placeOfIssue; }
            set { SetValue(ref _placeOfIssue, value); }
        }

        [CultureDisplayName("DateOfIssue")]
        public virtual DateTime? DateOfIssue
        {
            get { return _dateOfIssue; }
            set { SetValue(ref _dateOfIssue, value); }
        }

        [CultureDisplayName("ExpiryDate")]
        public virtual DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set { SetValue(ref _expiryDate, value); }
        }

        #endregion


        public virtual OccupationInfo Occupation
        {
            get { return _occupation; }
            set
            {
                // Worked out before SetValue because _occupation equals value afterwards. A reset
                // only happens on a real change, and only once the activities collection has been
                // loaded.
                var update = _occupation != value && _dailyActivities != null;
                SetValue(ref _occupation, value);
                if (update)
                {
                    // Clears every answer's Selected value so the hours allocated for the old
                    // occupation don't carry over to the new one.
                    foreach (var dasAnswer in DailyActivities.Answers)
                        dasAnswer.Selected = 0;

                    OccupationClass = Occupation == OccupationInfos.Unknown ? (OccupationClass?)Info.OccupationClass.A : (OccupationClass?)Info.OccupationClass.A;
                }
            }
        }

        public virtual decimal? MonthlyIncome
        {
            get { return _monthlyIncome; }
            set { SetValue(ref _monthlyIncome, value); }
        }

        [CultureDisplayName("NetAssets")]
        public virtual decimal? NetAssets
        {
            get { return _netAssets; }
            set { SetValue(ref _netAssets, value); }
        }

        [CultureDisplayName("OccupationClass")]
        public virtual OccupationClass? OccupationClass
        {
            get
            {
                // When no activities are loaded the sum stays 0, so any known occupation yields
                // null here.
                var sum = 0m;
                if (DailyActivities != null)
                    sum = DailyActivities.Answers.Sum(a => a.Selected);

                // For a known occupation, answers of 60 and 30 sum to 90, so the class reads as
                // null until the answers reach exactly 100. An unknown occupation returns the
                // stored class whatever the sum.
                if (Occupation != OccupationInfos.Unknown && sum != 100)
                    return null;

                return _occupationClass;
            }
            set
            {
                SetValue(ref _occupationClass, value);
            }
        }

        [JsonIgnore]
        public virtual DisabilityClass DisabilityClass
        {
            get
            {
                // With no occupation the class is fixed at Three, and the activity answers are not
                // consulted.
                if (Occupation == null) return DisabilityClass.Three;
                // AdjustClass uses the occupation's disability class as an index into Adjustments.
                // When it returns true, the result is the next enum value up.
                if (!AdjustClass((int)Occupation.DisabilityClass))
                    return Occupation.DisabilityClass;

                //Get next higher here
                return (DisabilityClass)((int)Occupation.DisabilityClass + 1);
            }
        }

        [CultureDisplayName("DailyActivities")]
        public virtual DailyActivites DailyActivities
        {            
            get
            {
                return GetValue(ref _dailyActivities, delegate(DailyActivites da)
                {
                    // Attaches the shared rule to the Selected value of each answer on the
                    // collection handed to this callback, so editing an answer re-runs
                    // RuleActivities100Percent.
                    da.Rules.RegisterCollectionRule(_dailyActivitiesRule, "Answers", "Selected");
                }); 
            }
            set
            {
                // Detaches the rule from the collection being replaced so it no longer fires for
                // answers this person doesn't own.
                if (_dailyActivities != null)
                    _dailyActivities.Rules.UnRegisterCollectionRule(_dailyActivitiesRule, "Answers", "Selected");

                // Unity's BuildUp injects the container's dependencies into an object that was
                // created elsewhere.
                if (value != null)
                    IocContainer.BuildUp(value);

                SetValue(ref _dailyActivities, value); 

                // Registered after SetValue so the rule is attached to the collection now stored
                // in the field.
                if (_dailyActivities!=null)                    
                    _dailyActivities.Rules.RegisterCollectionRule(_dailyActivitiesRule, "Answers", "Selected");                
            }
        }

        public virtual EducationStatus Education
        {
            get { return _education; }
            set { SetValue(ref _education, value); }
        }

        #region Suffix, prev surname, marital status

        public virtual SuffixTitle Suffix
        {
            get { return _suffix; }
            set { SetValue(ref _suffix, value); }
        }

        [CultureDisplayName("PreviousSurname")]
        public virtual String PreviousSurname
        {
            get { return _previousSurname; }
            set { SetValue(ref _previousSurname, value); }
        }

        public virtual MaritalStatus MaritalStatus
        {
            get { return _maritalStatus; }
            set { SetValue(ref _maritalStatus, value); }
        }

        [CultureDisplayName("MarriageDate")]
        public virtual DateTime? MarriageDate
        {
            get { return _marriageDate; }
            set { SetValue(ref _marriageDate, value); }
        }

        [CultureDisplayName("IDType")]
        public virtual IDType IDType
        {
            get { return _idType; }
            set { SetValue(ref _idType, value); }
        }

        public virtual Nationality Nationality
        {
            get { return _nationality; }
            set { SetValue(ref _nationality, value); }
        }

        public virtual Country Citizenship
        {
            get { return _citizenship; }
            set { SetValue(ref _citizenship, value); }
        }

        [CultureDisplayName("CountryOfResidence")]
        public virtual Country CountryOfResidence
        {
            get { return _countryOfResidence; }
            set { SetValue(ref _countryOfResidence, value); }
        }



        public virtual String NameOfEmployer
        {
            get { return _nameOfEmployer; }
            set { SetValue(ref _nameOfEmployer, value); }
        }

        public virtual bool? EvvaRexStaff
        {
            get { return _evvaRexStaff; }
            set { SetValue(ref _evvaRexStaff, value); }
        }

        public virtual string StaffCode
        {
            get { return _staffCode; }
            set { SetValue(ref _staffCode, value); }
        }

        public virtual Race Race
        {
            get { return _race; }
            set
            {
                SetValue(ref _race, value);
            }
        }
        public virtual bool Smoker
        {
            get { return _smoker; }
            set
            {
                SetValue(ref _smoker, value);
            }
        }

        public virtual bool IsIntermediaryParty
        {
            get { return _isIntermediaryParty; }
            set
            {
                SetValue(ref _isIntermediaryParty, value);
            }
        }

        [CultureDisplayName("HomeLanguage")]
        public virtual Language HomeLanguage
        {
            get { return _homeLanguage; }
            set { SetValue(ref _homeLanguage, value); }
        }

        public virtual AlternateIRPDetails AlternateIRPDetails
        {
            get { return GetValue(ref _alternateIRPDetails); }
            set { SetValue(ref _alternateIRPDetails, value); }
        }
        #endregion

        public override void Defaults(Territory territory)
        {
            // Only the two listed territory ids set nationality and ID type, and only South Africa
            // also sets a country of issue. Every territory then falls through to base.Defaults.
            switch (territory.Id)
            {
                case "SouthAfrica":
                    Nationality = Nationalities.RSA;
                    IDType = IDTypes.RSAID;
                    CountryOfIssue = CountriesOfIssue.ZAF;
                    break;
                case "Namibia":
                    Nationality = Nationalities.NAM;
                    IDType = IDTypes.NAMID;
                    break;
            }
            base.Defaults(territory);
        }

        public override string FullName
        {
            get
            {
                // A person not yet stored, and missing a surname, first names or a title, shows as
                // "<New>". Once stored, the name is built even if parts are empty.
                if (IsTransient())
                    if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(FirstNames) || Title == null)
                        return "<New>";

                // Uses Title's string form. Surname "Smith", a title shown as "Mr" and first names
                // "John Peter" give "Smith, Mr JP".
                return Surname + ", " + Title + " " +
                    Initials;
            }
        }


        public override string FullNameByFirstName
        {
            get
            {
                if (IsTransient())
                    if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(FirstNames) || Title == null)
                        return "<New>";

                // The same parts in reading order: "Mr JP Smith".
                return Title + " " +
                   Initials + " " + Surname;
            }
        }

        public virtual int AgeNextBirthday(DateTime startdate)
        {
            int year, month, day;
            // Only the whole-year count from DateDiff is used, and the month and day parts are
            // discarded.
            DateUtilities.DateDiff(DateOfBirth, startdate, out year, out month, out day);
            // Adds one to the completed years, so a person who has completed 34 years by the start
            // date gets 35.
            return ++year;
        }

        public virtual int AgeLastBirthday(DateTime startdate)
        {
            // Derived from AgeNextBirthday, so the two always differ by exactly one.
            return AgeNextBirthday(startdate) - 1;
        }

        private bool AdjustClass(int index)
        {
            var daily = DailyActivities;
            var info = daily.Info;
            // Reads the answers to the second and third questions of the activities info, in that
            // order.
            var percClientHours = daily.GetAnswer(info.Questions[1]);
            var numClients = DailyActivities.GetAnswer(DailyActivities.Info.Questions[2]);
            // Class numbers past the end of Adjustments, 4 and above, are never moved up.
            if (index >= Adjustments.Count)
                return false;
            var migration = Adjustments[index];

            // For index 2 the pair is (40, 30): an answer of 35 for percClientHours exceeds 30, so
            // the class is bumped.
            return percClientHours > migration.Item2 || numClients > migration.Item1;
        }

        private OccupationClass AdjustOccupationClass(OccupationClass @class)
        {
            // The test uses the passed class, but the result is built from
            // Occupation.OccupationClass. The caller passes that same value, so the two agree.
            if (!AdjustClass((int)@class))
                return Occupation.OccupationClass;


            //Get next higher here
            return (OccupationClass)((int)Occupation.OccupationClass + 1);
        }

        public virtual CountryOfIssue CountryOfIssue
        {
            get { return _countryOfIssue; }
            set
            {
                SetValue(ref _countryOfIssue, value);
            }
        }

        [State ( 
            "DateOfBirth" ,
            "Surname" ,
            "FirstNames" ,
            "Title" ,
            "Smoker",
            "Gender",
            "Education" , 
            "Occupation")]
        public virtual void RequiredState(Person sender, PropertyState e)
        {
            // Marks all eight listed properties as mandatory, whatever their current values.
            e.State = State.Mandatory;
        }


        [State("MonthlyIncome")]
        public virtual void MontlyIncomeRequired(Person sender, PropertyState e)
        {
            // Income is required unless the person is an intermediary party or a sales member, in
            // which case it may be left empty.
            if (!sender.IsIntermediaryParty && !sender.IsSalesMember)
            {
                e.State = State.Mandatory;
                return;
            }
            e.State = State.OptionalEditable;
        }

        [State("DateOfIssue", "ExpiryDate")]
        public virtual void PassportOrIdFieldsState(Person sender, PropertyState e)
        {
            // Issue and expiry dates show only for passport and foreign ID types, and they are
            // optional even then.
            e.State = (IDType == IDTypes.PASSPORT || IDType == IDTypes.FOREIGN)
                ? State.Optional
                : State.Invisible;
        }

        [State("IDNumber", "PassportNumber")]
        public virtual void IDorPassortNumber(Person sender, PropertyState e)
        {
            // The three checks are independent and only ever hide a field. When none matches,
            // e.State keeps whatever it held on entry.
            if (this.IDType == null || IDType == IDTypes.NA)
            {
                e.State = State.Invisible;
            }

            // A passport holder sees only the passport number.
            if (IDType == IDTypes.PASSPORT && e.PropertyName == "IDNumber")
            {
                e.State = State.Invisible;
            }

            // Holders of the three national or foreign ID types see only the ID number.
            if ((IDType == IDTypes.RSAID || IDType == IDTypes.NAMID || IDType == IDTypes.FOREIGN) &&
                e.PropertyName == "PassportNumber")
            {
                e.State = State.Invisible;
            }

        }

        [State("DailyActivities" ,
        "OccupationClass")]
        public virtual void DailyActivitiesState(Person sender, PropertyState e)
        {
            if (e.PropertyName == "DailyActivities")
            {
                // A known occupation needs the activity answers and hides the class. An unknown or
                // null occupation does the reverse, so the class must be picked by hand.
                if (this.Occupation != null && Occupation != OccupationInfos.Unknown)
                {
                    e.State = State.Mandatory;
                }
                else
                {
                    e.State = State.Invisible;
                }

            }

            if (e.PropertyName == "OccupationClass")
            {
                if (this.Occupation == null || Occupation == OccupationInfos.Unknown)
                {
                    e.State = State.Mandatory;
                    return;
                }
                else
                {
                    e.State = State.Invisible;
                }
            }
        }

        [State("MarriageDate", "PreviousSurname")]
        public virtual void MarriageStates(Person sender, PropertyState e)
        {
            // Any marital status other than single shows the marriage date and previous surname as
            // optional. A null status hides them.
            if (MaritalStatus != null && MaritalStatus != MaritalStatusses.SINGLE)
            {
                e.State = State.Optional;
                return;
            }

            e.State = State.Invisible;
        }


        [State("StaffCode")]
        public virtual void StaffCodeState(Person sender, PropertyState e)
        {
            // The staff code is shown only when the staff flag is set to true. Both false and null
            // hide it.
            e.State = EvvaRexStaff.HasValue && EvvaRexStaff.Value ? State.Optional : State.Invisible;
        }

        [State("CountryOfIssue")]
        public virtual void CountryOfIssueFieldState(Person sender, PropertyState e)
        {

            var territory =
              UIContext.GetContext<Territory>();
            // Without a territory in the UI context, the incoming state is left untouched.
            if (territory == null)
                return;

            // In South Africa the country of issue matters only for passport and foreign IDs.
            // Elsewhere it is always editable.
            if (territory == Territories.SouthAfrica)
            {
                e.State = (IDType == IDTypes.PASSPORT || IDType == IDTypes.FOREIGN) ? State.Optional : State.Invisible;
            }
            else
            {
                e.State = State.OptionalEditable;
            }


        }

        [State("PlaceOfIssue")]
        public virtual void PlaceOfIssueFieldsState(Person sender, PropertyState e)
        {
            var territory =
              UIContext.GetContext<Territory>();
            if (territory == null)
                return;

            // This is the mirror of the country-of-issue handler: always editable in South Africa,
            // and elsewhere shown only for passport and foreign IDs.
            if (territory == Territories.SouthAfrica)
            {
                e.State = State.OptionalEditable;
                return;
            }

            e.State = (IDType == IDTypes.PASSPORT || IDType == IDTypes.FOREIGN) ? State.Optional : State.Invisible;

        }

        #region rules
        [Rule("DateOfBirth")]
        public virtual void RuleValidDateOfBirth(Person sender, Rule e)
        {
            // A null DateOfBirth makes both lifted comparisons false, so a missing date reaches
            // the Valid branch.
            if (DateOfBirth < new DateTime(1900, 1, 1))
            {
                e.Status = Status.Broken;
                e.Message = Resources.RuleDateOfBirthBelowMin;
            }
            else if (DateOfBirth > DateTime.Now)
            {
                e.Status = Status.Broken;
                e.Message = Resources.RuleDateOfBirthInFuture;
            }
            else
                e.Status = Status.Valid;
        }

        //Returns true when the TOTAL percentgage of the dailyactivities answers is 100
        private bool Activities100Percent()
        {
            var total = 0m;
            // No activities or no answer list counts as not totalling 100.
            if (DailyActivities == null || DailyActivities.Answers == null) return false;
            foreach (var ans in DailyActivities.Answers)
            {
                total += ans.Selected;
            }
            return (total == 100);
        }

        public static short GetRsaIdCheckDigit(string first12Digits)
        {
            // Reads only the first 12 characters and walks them from the left, despite the
            // variable's name. The caller has already confirmed these are digits.
            char[] reversed = first12Digits.Substring(0, 12).ToCharArray();
            int oddNumbersSum = 0;

            StringBuilder evenNums = new StringBuilder();
            short counter = 0;

            // Characters at 1-based odd positions are added as digits. Those at even positions are
            // joined into one six-digit number.
            foreach (char c in reversed)
                if (++counter % 2 == 0)
                    evenNums.Append(c);
                else oddNumbersSum += (short)char.GetNumericValue(c);

            // For "123456789012", the odd digits 1, 3, 5, 7, 9 and 1 sum to 26. The even digits
            // form 246802, and doubling that gives 493604.
            string doubleEvenNum = string.Format("{0}", Convert.ToInt32(evenNums.ToString()) * 2);

            int oddNumbersInDoubleEvenNum = 0;
            // Sums the digits of the doubled number. For 493604 that is 4+9+3+6+0+4 = 26.
            foreach (char c in doubleEvenNum.ToCharArray())
                oddNumbersInDoubleEvenNum += (short)char.GetNumericValue(c);

            int sum = (oddNumbersSum + oddNumbersInDoubleEvenNum);

            // A total of 52 leaves 2, and 10 - 2 gives a check digit of 8. A remainder of 0 stays
            // 0 instead of becoming 10.
            short modulo = (short)(sum % 10);

            if (modulo != 0)
                modulo = (short)(10 - modulo);

            return modulo;
        }

        [Rule("MarriageDate")]
        public virtual void RuleValidMarriageDate(Person sender, Rule e)
        {
            // A null date compares false and is treated as valid. Today itself is allowed.
            if (MarriageDate > DateTime.Today)
            {
                e.Status = Status.Broken;
                e.Message = Resources.MarriageDateInFuture;
            }
            else
                e.Status = Status.Valid;
        }


        [Rule("IDNumber")]
        [ExtraAttribute("IDType", "DateOfBirth", "Gender")]
        public virtual void RuleValidIdNumber(Person sender, Rule e)
        {
            // Valid is the default, and each failed check overwrites it and returns straight away,
            // so only the first failure is reported.
            e.Status = Status.Valid;


            // Checked before the length-13 test so that a South African ID under 7 characters, for
            // example "12345", gets its own message rather than the general length message.
            if (!String.IsNullOrEmpty(IDNumber) && IDNumber.Trim().Length < 7 && IDType == IDTypes.RSAID)
            {
                e.Status = Status.Broken;
                e.Message = Resources.IDRSANumberNonBarCodedLength;
                return;
            }

            if (!String.IsNullOrEmpty(IDNumber) && IDNumber.Trim().Length != 13 && IDType == IDTypes.RSAID)
            {
                e.Status = Status.Broken;
                e.Message = Resources.IDRSANumberInvalidLength;
                return;
            }

            // For foreign IDs this guarantees at least 7 characters, which the six-character date
            // slice below relies on.
            if (!String.IsNullOrEmpty(IDNumber) && IDNumber.Trim().Length < 7 && IDType == IDTypes.FOREIGN)
            {
                e.Status = Status.Broken;
                e.Message = Resources.IDForeignNumberInvalidLength;
                return;
            }

            // The remaining checks apply only to South African and foreign IDs with a number
            // entered. Every other type is accepted as is.
            if (String.IsNullOrEmpty(IDNumber) || IDType == null || (IDType != IDTypes.RSAID && IDType != IDTypes.FOREIGN))
            {
                e.Status = Status.Valid;
                return;
            }

            if (DateOfBirth.HasValue && IDType == IDTypes.FOREIGN)
            {
                // For a foreign ID, a birth date of 7 March 1985 requires the number to begin
                // "850307".
                var expected = DateOfBirth.Value.ToString("yyMMdd");
                var actual = IDNumber.Substring(0, 6);
                if (!expected.Equals(actual))
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.IDNumberInvalidDate;
                    return;
                }
            }

            if (IDType == IDTypes.RSAID)
            {
                // The seventh digit decides gender: 0 to 4 requires Female, and 5 to 9 requires
                // Male.
                var gender = (byte)char.GetNumericValue(IDNumber[6]);
                if (gender < 5)
                {
                    if (Gender != Genders.Female)
                    {
                        e.Status = Status.Broken;
                        e.Message = Resources.IDNumberInvalid;
                        return;
                    }
                }
                else if (Gender != Genders.Male)
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.IDNumberInvalid;
                    return;
                }

                // The eleventh digit may only be 0 or 1.
                var country = (byte)char.GetNumericValue(IDNumber[10]);
                if (country > 1)
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.IDRSANumberCountryDigit;
                    return;
                }

                // Runs before the check-digit calculation because GetRsaIdCheckDigit parses these
                // 12 characters as a number. The earlier length-13 check guarantees they exist.
                if (IDNumber.Substring(0, 12).Any(c => c < '0' || c > '9'))
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.IDNumberInvalid;
                    return;
                }

                var a = GetRsaIdCheckDigit(this.IDNumber);
                // The thirteenth digit must equal the value calculated from the first twelve.
                var b = (byte)char.GetNumericValue(IDNumber[12]);
                if (a != b)
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.IDNumberInvalid;
                    return;
                }
            }
        }

        [Rule("Title", "Gender")]
        public virtual void RuleGenderTitle(Person sender, Rule e)
        {
            // When the title changes and it implies a gender, Gender is overwritten to match. A
            // title change therefore passes the check below, and only a later Gender edit can
            // break it.
            if (e.PropertyName == "Title" && Title != null && Title.Gender != Gender && Title.Gender != Genders.None &&
                Title.Gender != null)
            {
                Gender = Title.Gender;
            }

            e.Status = Status.Valid;
            // A missing title, or a gender of None, leaves the rule valid.
            if (Title == null || Gender == Genders.None)
                return;

            if (Title.Gender != Genders.None && Title.Gender != null && Title.Gender != Gender)
            {
                e.Status = Status.Broken;
                e.Message = Resources.ErrGenderAndTitle;
            }
        }

        [Rule("Title", "MaritalStatus")]
        public virtual void RuleTitleMaritalStatus(Person sender, Rule e)
        {
            e.Status = Status.Valid;
            if (Title == null || MaritalStatus == null) return;
            // Only "Miss", which requires single, and "Mrs", which forbids single, are checked.
            // Any other title id passes.
            switch (Title.Id)
            {
                case "Miss":
                    if (MaritalStatus != MaritalStatusses.SINGLE)
                    {
                        e.Status = Status.Broken;
                        e.Message = Resources.ErrMaritalStatusTitle;
                    }
                    break;
                case "Mrs":
                    if (MaritalStatus == MaritalStatusses.SINGLE)
                    {
                        e.Status = Status.Broken;
                        e.Message = Resources.ErrMaritalStatusTitle;
                    }
                    break;
            }
        }

        [Rule("DateOfIssue")]
        [ExtraAttribute("PassportNumber")]
        public virtual void RulePassportIssueDate(Person sender, Rule e)
        {
            // With no passport number the status is left as it was on entry.
            if (String.IsNullOrEmpty(PassportNumber))
                return;

            // An issue date of today or later is broken. A null date compares false and is valid.
            if (DateOfIssue >= DateTime.Today)
            {
                e.Status = Status.Broken;
                e.Message = Resources.PassportIssueDateInFuture;
            }
            else
                e.Status = Status.Valid;
        }

        [Rule("ExpiryDate")]
        [ExtraAttribute("PassportNumber")]
        public virtual void RulePassportExpiryDate(Person sender, Rule e)
        {
            if (String.IsNullOrEmpty(PassportNumber))
                return;

            // An expiry date of today or earlier is broken, so the passport must still be valid
            // tomorrow.
            if (ExpiryDate <= DateTime.Today)
            {
                e.Status = Status.Broken;
                e.Message = Resources.PassportExiryDateInPast;
            }
            else
                e.Status = Status.Valid;
        }

        public virtual void RuleActivities100Percent(object sender, Rule e)
        {

            // Null or unknown occupations, and a missing activities collection, pass without
            // touching OccupationClass.
            if (Occupation == null || Occupation == OccupationInfos.Unknown || DailyActivities == null)
            {
                e.Status = Status.Valid;
                return;
            }



            decimal total = DailyActivities.Answers.Sum(ans => ans.Selected);

            // A total of 0, meaning nothing allocated yet, is accepted. Answers of 50 and 30,
            // totalling 80, break the rule and clear the class, which the OccupationClass getter
            // would also report as null.
            if (total > 0 && total != 100)
            {
                e.Status = Status.Broken;
                e.Message = Resources.RuleActivities100Percent;
                OccupationClass = null;


            }
            else
            {
                e.Status = Status.Valid;
                // A total of 0 or 100 sets the class from the occupation, moved up one step when
                // AdjustClass finds an answer above its Adjustments limit.
                OccupationClass = AdjustOccupationClass(Occupation.OccupationClass);
            }
            e.Title = "Allocation of working hours";
        }

        [ChildRule("AlternateIRPDetails", "Relationship")]
        [ExtraAttribute("DateOfBirth")]
        public virtual void RuleValidIRPRelationship(object sender, Rule e)
        {
            // Runs only when a birth date is known and the alternate rating flag is set. Otherwise
            // the status is left unchanged.
            if (DateOfBirth.HasValue && AlternateIRPDetails.CalculateAlternateIRPRating)
            {
                // Age is measured against the current time, so the result can change from one day
                // to the next for the same data.
                var ageNextBirthday = AgeNextBirthday(DateTime.Now);
                // A parent relationship with an age next birthday of 26 or more, meaning over 25,
                // is broken.
                if (AlternateIRPDetails.Relationship == AlternateIRPRelationships.Parent && ageNextBirthday > 25)
                {
                    e.Status = Status.Broken;
                    e.Message = Resources.RuleValidAlternateIRPRelationship;
                }
                else
                    e.Status = Status.Valid;
            }
        }

        [Rule("EvvaRexStaff")]
        public virtual void RuleClearStaffCodeIfNotEvvaRexStaff(Person sender, Rule e)
        {
            var isEvvaRexStaff = EvvaRexStaff;
            // Only an explicit false clears the staff code. A null flag leaves the code as it is.
            if (isEvvaRexStaff != null)
            {
                if (!EvvaRexStaff.Value)
                    StaffCode = string.Empty;
            }
            e.Status = Status.Valid;
        }

        [Rule("PassportNumber")]
        [ExtraAttribute("IDType")]
        public virtual void RulePassportNumber(Person sender, Rule e)
        {
            e.Status = Status.Valid;
            // For the passport ID type, a trimmed number shorter than 6 characters, for example
            // "A1234", is broken. Other ID types skip the length check.
            if (!String.IsNullOrEmpty(PassportNumber) && PassportNumber.Trim().Length < 6 && IDType == IDTypes.PASSPORT)
            {
                e.Status = Status.Broken;
                e.Message = Resources.PassportLength;
                return;
            }
        }
        #endregion
    }
}
