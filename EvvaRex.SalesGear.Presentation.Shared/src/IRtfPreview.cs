/*
 * Paged report preview exposing the current page, page count, navigation and a ribbon refresh
 * callback.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IRtfPreview : IReportPreview
    {
        Action RefreshRibbon { set; }
        int CurrentPage { get; set; }
        int PageCount { get; }
        void Navigate(NavigateTo nav);
    }
}
