/*
 * Holds the inputs for an alternate IRP rating: a calculate flag plus relationship, education,
 * date of birth, monthly income and net assets. Each setter routes through the SetValue of
 * EntityCore. The State handlers in the partial class mark the other fields NotRelevant while the
 * flag is off.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// AlternateIRPDetails - Entity
    /// </summary>
    [AllowParent]
    public partial class AlternateIRPDetails : EntityCore
    {
        #region CalculateAlternateIRPRating

        private bool _calculateAlternateIRPRating;

        public virtual bool CalculateAlternateIRPRating
        {
            get { return _calculateAlternateIRPRating; }
            set { base.SetValue(ref _calculateAlternateIRPRating, value); }
        }
        #endregion

        #region Education

        /// <summary>
        /// New instances start at EducationStatuses.NoGrade12 rather than null, so Education has a
        /// value before any user input.
        /// </summary>
        private EducationStatus _education = EducationStatuses.NoGrade12;

        public virtual EducationStatus Education
        {
            get { return _education; }
            set { base.SetValue(ref _education, value); }
        }
        #endregion

        #region Relationship

        private AlternateIRPRelationship _relationship;

        public virtual AlternateIRPRelationship Relationship
        {
            get { return _relationship; }
            set { SetValue(ref _relationship, value); }
        }
        #endregion

        #region DateOfBirth

        private DateTime? _dateOfBirth;

        public virtual DateTime? DateOfBirth
        {
            get { return _dateOfBirth; }
            set { SetValue(ref _dateOfBirth, value); }
        }
        #endregion

        #region MonthlyIncome

        private decimal _monthlyIncome;

        public virtual decimal MonthlyIncome
        {
            get { return _monthlyIncome; }
            set { SetValue(ref _monthlyIncome, value); }
        }
        #endregion

        #region NetAssets

        private decimal? _netAssets;

        public virtual decimal? NetAssets
        {
            get { return _netAssets; }
            set { SetValue(ref _netAssets, value); }
        }
        #endregion


        #region ToString()
        /// <summary>
        /// Shows the owning PartyCore's text when a parent is attached, so the details read as
        /// their party; without one it falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            PartyCore parent = GetParent<PartyCore>();
            return (parent != null) ? parent.ToString() : base.ToString();
        }
        #endregion
    }
}
