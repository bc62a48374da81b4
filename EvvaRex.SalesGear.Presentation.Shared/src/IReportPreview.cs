/*
 * View showing a single report; it can save to a path it may change, zoom, print, and flag changed
 * data.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public interface IReportPreview : ISubjectView<IReport>
    {
        void Save(ref string path);
        void DataChanged(bool changed);
        void Zoom(int factor);
        void Print(bool quick);
    }
}
