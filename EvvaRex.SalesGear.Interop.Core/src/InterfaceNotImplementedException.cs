using System;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// An exception that is thrown when the interfaces cannot be composed.
    /// </summary>
    internal sealed class InterfaceNotImplementedException : Exception
    {
        /// <summary>
        /// Constructor that takes the member in the interface that could not be matched on the wrapper object.
        /// </summary>
        public InterfaceNotImplementedException(string member)
            : base("Interface does not implement '" + member + "'")
        {

        }
    }

}
