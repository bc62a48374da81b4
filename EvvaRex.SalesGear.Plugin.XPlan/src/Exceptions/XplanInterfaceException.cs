using System;

namespace EvvaRex.SalesGear.Plugin.XPlan.Exceptions
{
    /// <summary>
    /// Raised when the XPlan XML-RPC interface cannot be used, e.g. when the login fails; the
    /// cause is kept as the inner exception.
    /// </summary>
    public class XplanInterfaceException : Exception
    {
        public XplanInterfaceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
