using System;

namespace EvvaRex.SalesGear.Core.Globalization.Wrappers
{
    /// <summary>
    /// Marks a member whose text has a translation per culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class TranslatableAttribute : Attribute
    {
    }
}
