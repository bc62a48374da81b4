using System;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// State of a property as set by state rules, shown by the views. Flags, so an error can be
    /// added to a state; names that mean the same state share its value. Applicable (a plain
    /// editable field) is no flag at all; Required fields must have a value; ReadOnly fields show
    /// but cannot be edited; Invisible fields are hidden; NotRelevant fields show but are not required.
    /// </summary>
    [Flags]
    public enum State
    {
        None = 0,
        Applicable = None,
        Normal = None,
        Default = None,
        Enable = None,
        Enabled = None,
        Editable = None,
        Visible = None,
        Required = 1,
        Mandatory = Required,
        Compulsory = Required,
        ReadOnly = 2,
        Read = ReadOnly,
        Disable = ReadOnly,
        Disabled = ReadOnly,
        NotEditable = ReadOnly,
        Locked = ReadOnly,
        Invisible = 4,
        Hidden = Invisible,
        NotApplicable = Invisible,
        Deactivated = Invisible,
        Error = 8,
        Warning = 16,
        Info = 32,
        Optional = 64,
        OptionalEditable = Optional,
        DisabledAndCleared = ReadOnly | 128,
        NotEditableNullable = ReadOnly | 256,
        Updatable = 512,
        Fill = 1024,
        Application = 2048,
        Active = 4096,
        Valid = 8192,
        Ok = Valid,
        Success = Valid,
        Processing = 16384,
        Pristine = 32768,
        NotRelevant = 65536
    }
}
