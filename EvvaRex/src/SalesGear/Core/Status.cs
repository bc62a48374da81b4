namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Outcome of a <see cref="Rule"/> or a <see cref="Response"/>. Error and Logged make an
    /// entity invalid; Fixed and Information are shown once and then reset to Success. Names that
    /// mean the same outcome share its value.
    /// </summary>
    public enum Status
    {
        None = 0,
        Success = 1,
        Valid = Success,
        Ok = Success,
        OK = Success,
        OKWithoutErrors = Success,
        Pass = Success,
        Normal = Success,
        Kept = Success,
        NoInformation = Success,
        Error = 2,
        Invalid = Error,
        Broken = Error,
        Fail = Error,
        Failure = Error,
        Critical = Error,
        BreakingError = Error,
        Denied = Error,
        Warning = 3,
        Information = 4,
        CommitInformation = Information,
        Fixed = 5,
        Logged = 6,
        Change = 7,
        Incomplete = 8,
        Lock = 9,
        Reset = 10,
        Undefined = 11,
        Canceled = 12
    }
}
