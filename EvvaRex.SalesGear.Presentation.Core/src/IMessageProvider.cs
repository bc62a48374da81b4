/*
 * A message provider holds a settable messaging service, activates single messages and reports
 * whether group titles are shown.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IMessageProvider
    {
        IMessagingService Service { get; set; }
        void ActivateMessage(IMessage message);
        bool ShowGroupTitle { get; }
    }
}
