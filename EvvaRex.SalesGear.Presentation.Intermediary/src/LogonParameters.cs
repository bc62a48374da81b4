/*
 * Holds values that travel together as settable properties: a territory array, an intermediary, a
 * user mode and a flag named AllowUserMode. It has no behaviour of its own.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary.Properties;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
    public class LogonParameters
    {
        public Territory[] Territories { get; set; }

        public Domain.Intermediary.Intermediary Intermediary { get; set; }

        public UserMode UserMode { get; set; }

        public bool AllowUserMode { get; set; }
    }
}
