namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Result of <see cref="ICommandLine.Process"/>. The start-up counts the command line as
    /// handled when any handler returns something other than NoOP, so None, No and Unhandled
    /// (the arguments are not for this handler) are NoOP; Successfully, Yes and Handled are one
    /// value, as are Failure and Error (the handler took the arguments but failed).
    /// </summary>
    public enum Processed
    {
        NoOP = 0,
        None = NoOP,
        No = NoOP,
        Unhandled = NoOP,
        Successfully = 1,
        Yes = Successfully,
        Handled = Successfully,
        Failure = 2,
        Error = Failure
    }
}
