/*
 * Modal dialog listing reports. The presenter assigns four callbacks that receive the reports the
 * user picked for preview, print, email or save. It also reads the language and colour choices to
 * apply when regenerating those reports.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IReportListView : IModalView
    {
        Action<IList<IReport>> Preview { set; }
        Action<IList<IReport>> Print { set; }
        Action<IList<IReport>> Email { set; }
        Action<IList<IReport>> Save { set; }
        ICollection<IReport> Reports { set; }
        Language Language { get; set; }
        bool Colour { get; set; }
        void EnableForGenerator(bool enable, Language specifiedLanguage);
        void CloseDialog();
    }

}
