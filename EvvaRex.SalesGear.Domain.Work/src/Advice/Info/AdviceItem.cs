/*
 * Holds the reference data for one advice item type and for each need it allows: localized names,
 * territory, allowed needs, roles and reports, and client flags. GetAvailableNeeds calls
 * BuildAvailableNeeds to copy AllowedNeeds into a new list, then exposes each NeedInfo as an
 * ISelectionItem. NeedInfo can take that role because it implements ISelectionItem explicitly with
 * constant answers, and its ToString gives its Description. AllowMultpleNeeds is worked out on
 * each read from the current needs, so it reflects later changes to AllowedNeeds.
 */
namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Utils;
    using EvvaRex.SalesGear.Domain.Work.Roles.Info;
    using EvvaRex.SalesGear.Domain.Work.Strategies;
    using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
    using EvvaRex.SalesGear.Reference.Shared;

    public class AdviceItemInfo : ReferenceObject<int>
    {
        #region Properties
        virtual public AdviceItemType Type { get; protected set; }
        virtual public Territory Territory { get; protected set; }
        virtual public CultureString Name { get; protected set; }
        virtual public CultureString ScreenName { get; protected set; }
        virtual public ISet<NeedInfo> AllowedNeeds { get; protected set; }
        virtual public string Assembly { get; protected set; }
        virtual public string WizardResource { get; protected set; }
        virtual public bool AtLeastOneAdviceClientRequired { get; protected set; }
        virtual public bool AllowMultipleAdviceClients { get; protected set; }
        /// <summary>
        /// Unlike most properties here, AllowPerson and AllowInstitution have public setters, so
        /// code outside this class can change them after the object is built.
        /// </summary>
        virtual public bool AllowPerson { get; set; }
        virtual public bool AllowInstitution { get; set; }

        virtual public ISet<RoleInfo> AllowedRoles { get; protected set; }
        virtual public ISet<ReportInfo> AllowedReports { get; protected set; }
        /// <summary>
        /// Starts from true and ANDs in each allowed need's AllowMultipleNeeds, so it is true only
        /// when every need allows multiples. For example, flags true and false give false, and an
        /// empty set gives true. The non-short-circuit &amp; still visits every need.
        /// </summary>
        virtual public bool AllowMultpleNeeds
        {
            get
            {
                bool currentSetting = true;
                return AllowedNeeds.Aggregate(currentSetting, (current, need) => current & need.AllowMultipleNeeds);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The copy holds the needs in whatever order the set enumerates them, and an override can
        /// filter or reorder it without touching AllowedNeeds.
        /// </summary>
        protected IList<NeedInfo> BuildAvailableNeeds()
        {
            // Need to make a copy of the list as tinkering with 
            // may wipe out our base IList
            List<NeedInfo> lstNeedInfo = new List<NeedInfo>(AllowedNeeds);

            return lstNeedInfo;
        }

        /// <summary>
        /// Virtual so a subclass can narrow the choice. The Cast is lazy and succeeds for every
        /// element because NeedInfo implements ISelectionItem.
        /// </summary>
        virtual public IEnumerable<ISelectionItem> GetAvailableNeeds()
        {
            IList<NeedInfo> baseNeeds = BuildAvailableNeeds();
            return baseNeeds.Cast<ISelectionItem>();
        }
        #endregion
    }


    public class NeedInfo : ReferenceObject<int>, ISelectionItem
    {
        #region Public Methods

        /// <summary>
        /// These members are explicit implementations, so callers see them only through an
        /// ISelectionItem reference, and each returns the same constant for every need.
        /// </summary>
        string[] ISelectionItem.Groups
        {
            get
            {
                return new[] { "Test" };
            }
        }

        bool ISelectionItem.Available
        {
            get { return true; }
        }

        int ISelectionItem.ImageIndex
        {
            get { return 1; }
        }

        string ISelectionItem.MenuNoteText
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the string for group search
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        #endregion

        #region Properties

        virtual public string InfoType { get; set; }
        virtual public int DisplayOrder { get; protected set; }
        virtual public ISet<ReportInfo> AllowedReports { get; protected set; }
        virtual public string Description { get; protected set; }
        virtual public string SelectedDescription { get; protected set; }
        virtual public bool AllowMultipleNeeds { get; protected set; }
        virtual public ISet<RecommendationInfo> AllowedRecommendations { get; protected set; }
        virtual public ISet<RationaleInfo> AllowedRationales { get; protected set; }
        virtual public State StateRecommendations { get; protected set; }
        virtual public ISet<StepInfo> AllowedSteps { get; protected set; }
        virtual public bool AllowNaturalBusinessEntity { get; protected set; }
        virtual public RationaleReason RationaleReason { get; protected set; }
        virtual public bool RequireBusinessValuation { get; protected set; }
        virtual public bool RequireBusinessOverheads { get; protected set; }
        #endregion
    }
}
