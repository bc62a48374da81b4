/*
 * Carries the reports and language options into the report list dialog. Dispose goes through the
 * reports and disposes the presenter kept by each report generator that still holds one.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class ReportListParameters : IDisposable
    {
        public ReportListParameters()
        {
            // By default the language choice is enabled, no language is specified and the report
            // list is empty.
            EnableLanguage = true;
            SpecifiedLanguage = null;
            Reports = new Collection<IReport>();
        }

        public ReportListParameters(ICollection<IReport> reports, bool enableLanguage, Language specifiedLanguage)
        {
            // The collection is used as given. Dispose enumerates it, so it must not be null.
            Reports = reports;
            EnableLanguage = enableLanguage;
            SpecifiedLanguage = specifiedLanguage;
        }

        public ICollection<IReport> Reports { get; set; }
        public bool EnableLanguage { get; set; }
        public Language SpecifiedLanguage { get; set; }


        public void Dispose()
        {
            foreach (var rep in Reports.OfType<IReportGenerator>().Where(rep => rep.Presenter != null))
            {
                rep.Presenter.Dispose();
            }
        }
    }
}
