/*
 * Wraps a FundAgreementInfo and an optional investment objective profile as a selectable item. The
 * description is the core fund name, the item is always available, and the image index comes from
 * the IAT rating whose number matches the profile id. Subclasses supply the two group names that
 * place the item under a category and a sub-category. Equality and hashing defer to the wrapped
 * fund agreement.
 */
using System;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public abstract class CoreFundSelection : Core.ISelectionItem
    {
        protected readonly FundAgreementInfo _fundInfo;
        private readonly InvestmentObjectiveProfile _profile;       

        protected CoreFundSelection(FundAgreementInfo fundInfo, InvestmentObjectiveProfile profile)
        {
            _fundInfo = fundInfo;
            _profile = profile;
        }

        public FundAgreementInfo InnerFund { get { return _fundInfo; } }
        protected InvestmentObjectiveProfile Profile { get { return _profile; } }

        /// <summary>
        /// ISelection
        /// </summary>
        public string Description
        {
            get { return _fundInfo.ContractGroupFundInfo.CoreFund.Name; }
        }
        string Core.ISelectionItem.MenuNoteText
        {
            get { 
                return null;
            }
        }
        public string SelectedDescription
        {
            get { return _fundInfo.ContractGroupFundInfo.CoreFund.Name; }
        }
        public bool Available
        {
            get { return true; }
        }

        /// <summary>
        /// Maps a rating to an image slot: ratings 1, 2 and 3 give 2, and any other value, such as
        /// 0 or 4, gives 1.
        /// </summary>
        private int CoreImageIndex(int columnValue)
        {
            if (columnValue == 1 || columnValue == 2 || columnValue == 3)
                return 2;
            else
                return 1;
        }
        public int ImageIndex
        {
            get
            {
                // Without IAT data or a profile, or with a profile id outside 1 to 6, the index
                // falls back to 1. Example: profile id 4 with Rating4 = 2 gives CoreImageIndex(2)
                // = 2.
                if (_fundInfo.IATFundInfo != null && Profile != null)
                {
                    switch (Profile.Id)
                    {
                        case 1:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating1);
                        case 2:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating2);
                        case 3:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating3);
                        case 4:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating4);
                        case 5:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating5);
                        case 6:
                            return CoreImageIndex(_fundInfo.IATFundInfo.Rating6);
                    }
                }
                return 1;
            }
        }
        public abstract string[] Groups { get; }

        public override int GetHashCode()
        {
            return _fundInfo.GetHashCode();
        }

        /// <summary>
        /// Two selections are equal when their fund agreements are equal, whatever the concrete
        /// subclass. So a FundSelection and an IATFundSelection over the same agreement compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoreFundSelection sel = obj as CoreFundSelection;
            return sel != null && _fundInfo.Equals(sel.InnerFund);
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
