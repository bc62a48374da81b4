/*
 * Extends the domain Person so legacy person columns can be written directly and turned into
 * domain values as they are set. Coded gender, title, education and occupation values become
 * lookups, activity amounts become daily-activity answers, and far-out birth dates are dropped.
 * Setter order matters for occupation: OccupationID resets the class, so OccupationClass2 must be
 * written after it to keep its value.
 */
using System;
using System.Linq;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigratePerson : Domain.Party.Person
    {
        #region Fields

        private decimal _administrative;
        private decimal _physical;
        private decimal _travel;
        private DateTime? _dateOfBirth;

        #endregion

        #region Properties

        public virtual int ClientID { get; set; }

        public virtual int ClientType { get; set; }

        /// <summary>
        /// The getter returns the first character of the gender id; on write, only exactly "M"
        /// gives Male, and anything else, including null or lowercase, gives Female.
        /// </summary>
        public virtual string Gender2
        {
            get { return Gender.Id.Substring(0, 1); }
            set { Gender = value == "M" ? Core.Types.Genders.Male : Core.Types.Genders.Female; }
        }

        public virtual string TitleText
        {
            get { return Title.ToString(); }
            // A title name with no match in Titles.Items leaves Title null.
            set { Title = Domain.Party.Info.Titles.Items.FirstOrDefault(ttl => ttl.Name == value); }
        }

        public virtual int EducationStatus
        {
            get { return Education.Id; }
            set { Education = Domain.Party.Info.EducationStatuses.Items[value]; }
        }

        public virtual int OccupationID
        {
            get { return Occupation.LegacyOccupationId; }
            set
            {
                // Any legacy occupation id also forces the class to A. If OccupationClass2
                // is set after this, it overrides it.
                OccupationClass = Domain.Party.Info.OccupationClass.A;
                // A fresh OccupationInfos list is searched on each write; an unknown id sets
                // Occupation to null while the class stays A.
                Occupation =
                    new Domain.Party.Info.OccupationInfos().FirstOrDefault(
                        info => info.LegacyOccupationId == value);
            }
        }

        public virtual int OccupationClass2
        {
            // Returns -1 as a placeholder; the setter casts the int straight to the enum.
            get { return -1; }
            set { OccupationClass = (Domain.Party.Info.OccupationClass)value; }
        }

        public virtual int IndentedRetAge { get; set; }

        public virtual int TaxStatus { get; set; }

        public virtual decimal Administration
        {
            get { return _administrative; }
            set
            {
                _administrative = value;
                // Only a positive amount is passed on, to question 0; zero or negative is kept in
                // the field but leaves any existing answer as it is.
                if (_administrative > 0)
                    DailyActivities.SetAnswer(DailyActivities.Info.Questions[0], _administrative);
            }
        }

        public virtual decimal Physical
        {
            get { return _physical; }
            set
            {
                _physical = value;
                // Same rule as Administration, feeding question 1; Travel feeds question 2.
                if (_physical > 0)
                    DailyActivities.SetAnswer(DailyActivities.Info.Questions[1], _physical);
            }
        }

        public virtual decimal Travel
        {
            get { return _travel; }
            set
            {
                _travel = value;
                if (_travel > 0)
                    DailyActivities.SetAnswer(DailyActivities.Info.Questions[2], _travel);
            }
        }

        public override DateTime? DateOfBirth
        {
            get { return _dateOfBirth; }
            set
            {
                // Null compares false both ways and passes through unchanged; a value more than
                // 200 years either side of today, such as DateTime.MinValue, is stored as null.
                if (value > DateTime.Today.AddYears(200) || value < DateTime.Today.AddYears(-200))
                    value = null;

                SetValue(ref _dateOfBirth, value);
            }
        }

        #endregion Properties
    }
}
