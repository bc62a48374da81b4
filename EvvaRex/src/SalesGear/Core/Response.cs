/*
 * Reports the outcome of an operation as a Status plus short and long message text, and presents
 * itself as an IMessage so it can be shown like other messages. Shared None, Error and Success
 * instances are created lazily and reused, and the true/false operators let a Response be tested
 * directly in a condition.
 */
using System;
using System.Text;

namespace EvvaRex.SalesGear.Core
{
    public class Response : IMessage
    {
        static Response _success;
        static Response _error;
        static Response _none;

        /// <summary>
        /// Messages is the short text returned as Description; LongMessages is the detail that
        /// LongDescription prefers whenever it is not empty.
        /// </summary>
        readonly StringBuilder _messages = new StringBuilder();
        readonly StringBuilder _longmessages = new StringBuilder();

        public Response() { }

        public Response(Status status, string message)
        {
            State = status;
            Messages.Append(message);
        }

        public Status State { get; set; }

        public StringBuilder Messages { get { return _messages; } }

        public StringBuilder LongMessages { get { return _longmessages; } }

        /// <summary>
        /// With a message, that text becomes the short message and the whole exception chain goes
        /// to LongMessages; without one, the exception's own message is short and only its inner
        /// chain is long. Example: an outer 'Save failed' wrapping 'Timeout', with a null message,
        /// gives Messages 'Save failed' plus a line break and LongMessages 'Timeout'; chain
        /// messages are joined with no separator.
        /// </summary>
        public static Response Exception(Exception exception, string message)
        {
            var response = new Response { State = Status.Error };

            Exception ex;

            if (!string.IsNullOrEmpty(message))
            {
                response.Messages.AppendLine(message);
                ex = exception;
            }
            else
            {
                response.Messages.AppendLine(exception.Message);
                ex = exception.InnerException;
            }

            while (ex != null)
            {
                response.LongMessages.Append(ex.Message);
                ex = ex.InnerException;
            }

            return response;
        }

        public static Response None
        {
            get
            {
                if (_none == null)
                {
                    _none = new Response { State = Status.None };
                }

                // The same object is handed to every caller, so only Messages is cleared here;
                // LongMessages and any State a caller set carry over to the next get.
                _none.Messages.Length = 0;

                return _none;
            }
        }

        public static Response Error
        {
            get
            {
                if (_error == null)
                {
                    _error = new Response { State = Status.Error };
                }

                _error.Messages.Length = 0;

                return _error;
            }
        }

        public static Response Success
        {
            get
            {
                if (_success == null)
                {
                    _success = new Response { State = Status.Success };
                }

                _success.Messages.Length = 0;

                return _success;
            }
        }

        public static bool operator true(Response resp)
        {
            // Every state but Error counts as true, so None and Warning pass an if test; a null
            // Response throws here.
            return resp.State != Status.Error;
        }

        public static bool operator false(Response resp)
        {
            return resp.State == Status.Error;
        }

        #region Implementation of IMessage

        public object Origin
        {
            get { return this; }
        }

        public string OriginPropertyName
        {
            get { return string.Empty; }
        }

        public string GroupTitle
        {
            get { return string.Empty; }
        }

        public string Title
        {
            get { return string.Empty; }
        }

        public string Description
        {
            get { return Messages.ToString(); }
        }

        public string LongDescription
        {
            get {
                if (_longmessages.Length > 0)
                {
                    return _longmessages.ToString();
                }
                return Messages.ToString();
            }
        }

        public MessageType MessageType
        {
            get
            {
                switch (State)
                {
                    case Status.None:
                        return MessageType.None;
                    case Status.Success:
                    case Status.Information:
                        return MessageType.Information;
                    case Status.Error:
                        return MessageType.Error;
                    // Fixed is reported as a warning, Success as information, and any state not
                    // listed as None.
                    case Status.Fixed:
                    case Status.Warning:
                        return MessageType.Warning;
                    default:
                        return MessageType.None;
                }
            }
        }

        #endregion
    }
}
