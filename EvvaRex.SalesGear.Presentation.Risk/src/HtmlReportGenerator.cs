/*
 * Produces HTML report text for a Greenlight contract and tracks whether the owning work item has
 * changed since the last reset. The constructor does three things. It casts the contract to
 * GreenlightContract, so other contract types throw InvalidCastException. It copies the work
 * item's IncludeAllCAPI advice onto the contract wrapper. It also subscribes to the work item's
 * property changes. Data is fetched lazily from the wrapper in the current Language and cached.
 * ResetData clears both the cache and the changed flag.
 */
using System;
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Risk
{
    public class HtmlReportGenerator : IReportGenerator
    {
        private readonly ReportInfo _reportInfo;
        private string _data;
        private bool _changed;
        private readonly GreenlightContract _contract;

        /// <summary>
        /// Any property change on the work item marks the report stale, whatever property it names.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this._changed = true;
        }

        #region Constructors
        public HtmlReportGenerator(ReportInfo reportInfo, WorkItem workItem, Domain.Work.Contracts.Contract contract, IPresenter presenter)
        {
            this._reportInfo = reportInfo;
            _contract = (GreenlightContract)contract;
            // Set before any data is fetched, so the first report already reflects the work item's
            // advice.
            _contract.Wrapper.IncludeAllCAPI = workItem.Advice.IncludeAllCAPI;
            ((INotifyPropertyChanged)workItem).PropertyChanged += PropertyChanged;
            Presenter = presenter;
        }

        #endregion Constructors

        public string Description
        {
            get 
            { 
                // With a report name of, say, "Summary", the result is "Summary - " followed by
                // the contract name; without one, only the contract name is used.
                if (String.IsNullOrEmpty(_reportInfo.Name))
                    return _contract.Name;
                return String.Format("{0} - {1}", _reportInfo.Name, _contract.Name);
            }
        }

        public string Data
        {
            get
            {
                // A null or empty cache triggers a fetch, so after ResetData, or after assigning
                // an empty string, the next read regenerates the report.
                if (String.IsNullOrEmpty(_data))
                {
                    // Language must be assigned before the first read, because its code selects
                    // the report language.
                    _data = _contract.Wrapper.GetReportData(_reportInfo.TypeName, Language.Code);
                }
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public bool DataChanged 
        { 
            get
            {
                return this._changed;
            } 
        }

        public bool Html { get { return true; } }

        public Language Language { get; set; }

        public bool Colour { get; set; }

        public void ResetData()
        {
            this._data = string.Empty;
            this._changed = false;
        }

        public IPresenter Presenter
        {
            get;
            set;
        }
    }
}
