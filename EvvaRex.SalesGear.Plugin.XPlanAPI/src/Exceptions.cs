/*
 * Exception types for the plugin. FailedException carries two separate messages, exposed as
 * APIMessage and UserMessage, and LoginException reuses it unchanged; the other two types carry no
 * data.
 */
namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class LoginException : FailedException
    {
        public LoginException(string apiMessage, string userMessage) : base (apiMessage, userMessage)
        {

        }
    }

    public class FailedException : System.Exception
    {
        private readonly string _apiMessage;
        private readonly string _userMessage;

        /// <summary>
        /// Neither string is passed to the base constructor, so Exception.Message keeps the
        /// runtime's default text; callers must read APIMessage or UserMessage.
        /// </summary>
        public FailedException(string apiMessage, string userMessage)
        {
            _apiMessage = apiMessage;
            _userMessage = userMessage;
        }

        public string APIMessage => _apiMessage;
        public string UserMessage => _userMessage;
    }

    public class ForbiddenException : System.Exception
    {

    }

    public class UnauthoriseedException : System.Exception
    {

    }
}
