/*
 * Declares checks for email addresses, contact numbers and postal addresses, each returning
 * success plus an explanatory message.
 */
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party
{
    public interface IContactValidation
    {
        bool Validate(EmailAddressType type, ref string data, out string message, IWaitingService waiting);
        /// <summary>
        /// Number and dialing code pass by ref, so validation may rewrite them.
        /// </summary>
        bool Validate(ContactNumberType type, ref string number, ref string dialingCode, out string message, IWaitingService waiting);
        bool Validate(Address address, out string message, IWaitingService waiting);
    }
}
