/*
 * Produces a report's text for a work item by creating the report type named in the report info
 * and running it. It also tracks whether the work item has changed since the text was last reset.
 * Callers set Language and inject the container before reading Data, because the report is built
 * from the language code and through the container.
 */
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using Unity;

namespace EvvaRex.SalesGear.Process.Work
{
    public class ReportGenerator : IReportGenerator
    {
        private readonly ReportInfo _reportInfo;
        private string _data;
        private readonly WorkItem _workItem;
        private bool _changed;
        private readonly Contract _contract;

        [Dependency]
        public IUnityContainer IocContainer { protected get; set; }


        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _changed = true;
        }

        public ReportGenerator(ReportInfo reportInfo, WorkItem workItem, Contract contract, IPresenter presenter)
        {
            _reportInfo = reportInfo;
            _workItem = workItem;
            _contract = contract;
            ((INotifyPropertyChanged)_workItem).PropertyChanged += PropertyChanged;
            Presenter = presenter;
        }

        public string Description
        {
            get { return _reportInfo.Name; }
        }
       
        
        public string Data
        {
            get
            {
                // Text assigned through the setter is returned as is; the report is run only while
                // the stored text is null or empty.
                if (string.IsNullOrEmpty(_data))
                { 
                    // The report constructor receives the work item, the contract (null when none
                    // was given), the language code and the territory of the primary
                    // intermediary's sales office.
                    var report = (FrontOfficeReport<WorkItem>)System.Activator.CreateInstance(_reportInfo.Type, _workItem, _contract, Language.Code, _workItem.PrimaryIntermediary.SalesOffice.Territory);
                    IocContainer.BuildUp(report);
                    return report.RunReport();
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
            get { return _changed; }
        }

        public bool Html 
        {
            get { return false; }
        }

        public Language Language { get; set; }

        public bool Colour { get; set; }

        public void ResetData() 
        {
            // Clearing the text makes the next Data read run the report again.
            _data = string.Empty; 
            _changed = false;
        }

        public IPresenter Presenter {get;set;}
    }
}
