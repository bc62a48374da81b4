/*
 * Plain settable holder for report preview text, whether it changed, and whether it is HTML.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public class PreviewData : IReport
    {
        public string Description { get; set; }

        public string Data { get; set; }

        public bool DataChanged { get; set; }

        public bool Html { get; set; }
    }
}
