using System;

namespace EvvaRex.SalesGear.Core.Globalization.Wrappers
{
    /// <summary>
    /// Marks a member holding values keyed by culture name (the empty name being the default).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class LocalizableValueAttribute : Attribute
    {
    }
}
