/*
 * Sits between presenters and an inner IMessagingService. Dialogs, prompts and file pickers go
 * straight to the inner service, while messages passed to ProcessMessage are sorted. Errors and
 * warnings are logged in a BindingList that the view binds to. Close messages take their entry out
 * of the log. Any other type is removed from the log and forwarded to the inner service. Setting
 * CurrentPresenter clears the log and, when the new presenter is an IMessageProvider, installs
 * this object as its Service. The view's message activation is then routed back to that presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public class MessagePresenter : Presenter<IMessageView>, IMessagePresenter
    {
        private readonly IMessagingService _internalService;
        private IPresenter _currentPresenter;
        /// <summary>
        /// A BindingList raises ListChanged on each insert, replace and remove, so the view given
        /// this instance follows the log without being refreshed.
        /// </summary>
        private readonly IList<IMessage> _loggedMessages = new BindingList<IMessage>();

        public MessagePresenter(IMessageView view, IMessagingService messagingService)
            : base(view)
        {

            _internalService = messagingService;

            // The view receives this list instance, so it sees later edits to the log without
            // being told.
            view.LoggedMessages = _loggedMessages;
            view.ActivateMessage = ActivateMessage;
       
        }

        #region IMessagingService Members

        public bool Ask(string question)
        {
            return _internalService.Ask(question);
        }

        public bool Ask(string question, bool yesNo
         )
        {
            return _internalService.Ask(question, yesNo);
        }

        public bool Ask(string title, string question, string content, string extra, bool yesNo)
        {
            return _internalService.Ask(title, question, content, extra, yesNo);
        }

        public void Show(string desription)
        {
            _internalService.Show(desription);
        }

        public void Show(string desription, string extra)
        {
            _internalService.Show(desription, extra);
        }

        public void Show(string description, MessageType messageType)
        {
            _internalService.Show(description, messageType);
        }

        public void Show(string description, string extra, MessageType messageType)
        {
            _internalService.Show(description, extra, messageType);
        }

        public void Show(Exception e)
        {
            _internalService.Show(e);
        }


        public ConfirmResult Confirm(string question, params object[] args)
        {
            return _internalService.Confirm(question, args);
        }

        public int Choose(string description, params string[] options)
        {
            return _internalService.Choose(description, options);
        }

        public void ProcessMessage(IMessage message)
        {
            if (message == null)
            {
                return;
            }

            // A command's response stands until the next command's, so the response logged before leaves.
            if (message is Response)
                foreach (var response in _loggedMessages.OfType<Response>().ToList())
                    _loggedMessages.Remove(response);

            // Errors and warnings are logged, newest first so that the reason just given is in view, Close
            // removes its message, and every other type (a rule's message once its rule is met) leaves the
            // list and goes to the wrapped service.
            switch (message.MessageType)
            {
                case MessageType.Error:
                case MessageType.Warning:
                    // IndexOf uses the message's equality, so a message equal to one already
                    // logged replaces that entry where it stands instead of adding a second one.
                    var index = _loggedMessages.IndexOf(message);
                    if (index == -1)
                    {
                        _loggedMessages.Insert(0, message);
                    }
                    else
                    {
                        // This can fail if the message is fired on the wrong thread, but it
                        // successfully sets the value anyway.
                        try
                        {
                            _loggedMessages[index] = message;
                        }
                        catch (Exception)
                        {

                        }
                    }
                    break;
                case MessageType.Close:
                    RemoveMessage(message);
                    return;
                default:
                    RemoveMessage(message);
                    _internalService.ProcessMessage(message);
                    break;
            }
        }

        /// <summary>
        /// Does nothing when the message is not logged.
        /// </summary>
        public void RemoveMessage(IMessage message)
        {
            _loggedMessages.Remove(message);
        }

        public void RemoveMessages(object origin)
        {
            // Origins are compared by reference, and the matches are copied first because removing
            // from the list while enumerating it would throw.
            var messages = _loggedMessages
                .Where(m => m.Origin == origin)
                .ToList();

            foreach (var message in messages)
            {
                _loggedMessages.Remove(message);
            }
        }

        public bool GetOpenFile(ref string path, string filter, string defaultExt)
        {
            return _internalService.GetOpenFile(ref path, filter, defaultExt);
        }

        public bool GetSaveFile(ref string path, string filter, string defaultExt)
        {
            return _internalService.GetSaveFile(ref path, filter, defaultExt);
        }

        #endregion


        /// <summary>
        /// The controlFound flag is not read; the message goes to the current presenter only when
        /// that presenter is an IMessageProvider.
        /// </summary>
        private void ActivateMessage(IMessage message, bool controlFound)
        {
            // Only forward directed messages.
            var messageAware = _currentPresenter as IMessageProvider;
            if (messageAware != null)
            {
                messageAware.ActivateMessage(message);
            }
        }

        public IPresenter CurrentPresenter
        {
            get { return _currentPresenter; }
            set
            {
                // The previous provider is detached first so that it no longer reports through
                // this object.
                if (_currentPresenter != null && _currentPresenter is IMessageProvider)
                {
                    ((IMessageProvider)_currentPresenter).Service = null;
                }

                // The log belongs to one presenter, so switching presenters starts with an empty
                // list.
                _loggedMessages.Clear();
                _currentPresenter = value;

                var messageHandler = _currentPresenter as IMessageProvider;
                if (messageHandler != null)
                {
                    messageHandler.Service = this;
                }

                // The value must not be null, since its View is read here. The message panel is
                // shown only for presenters that provide messages.
                View.CurrentView = _currentPresenter.View;
                View.Visible = messageHandler != null;
                View.ShowGroupTitle = messageHandler != null && messageHandler.ShowGroupTitle;
            }
        }
    }
}
