using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Shows messages, questions and file dialogs, and keeps the list of open messages posted by
    /// rules (ProcessMessage adds or updates, RemoveMessage and RemoveMessages take them off).
    /// </summary>
    public interface IMessagingService
    {
        bool Ask(string question);

        bool Ask(string question, bool yesNo);

        bool Ask(string title, string question, string content, string extra = null, bool yesNo = true);

        void Show(string description);

        void Show(string description, string extra);

        void Show(string description, MessageType messageType);

        void Show(string description, string extra, MessageType messageType);

        void Show(Exception e);

        ConfirmResult Confirm(string question, params object[] args);

        int Choose(string description, params string[] options);

        void ProcessMessage(IMessage message);

        void RemoveMessage(IMessage message);

        void RemoveMessages(object origin);

        bool GetOpenFile(ref string path, string filter, string defaultExt);

        bool GetSaveFile(ref string path, string filter, string defaultExt);
    }
}
