namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Kind of an <see cref="IMessage"/>: None is no message at all; YesNo and YesNoCancel are
    /// questions.
    /// </summary>
    public enum MessageType
    {
        None,
        Information,
        Warning,
        Error,
        Logged,
        YesNo,
        YesNoCancel,
        Close
    }
}
