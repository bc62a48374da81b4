/*
 * Converts a validation PropertyStateInfo into a DevExpress ErrorInfo that carries its message and
 * an error type chosen from its state flags.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Validation;
using DevExpress.XtraEditors.DXErrorProvider;

namespace EvvaRex.SalesGear.Windows.Core
{
    public static class MapPropertyStateInfo
    {
        public static ErrorInfo Convert(PropertyStateInfo info)
        {
            ErrorInfo errorInfo= new ErrorInfo
            {
                ErrorText = info.Message
            };

            // Warning is tested first, so a state that has both the Warning and Error flags maps
            // to ErrorType.Default.
            if ((info.State & State.Warning) == State.Warning)
                errorInfo.ErrorType = ErrorType.Default;
            else if ((info.State & State.Error) == State.Error)
                errorInfo.ErrorType = ErrorType.User1;
            else
            {
                // With neither flag set, the message is replaced by a single space and the type is
                // None.
                errorInfo.ErrorType = ErrorType.None;
                errorInfo.ErrorText = " ";
            }
            return errorInfo;
        }
    }
}
