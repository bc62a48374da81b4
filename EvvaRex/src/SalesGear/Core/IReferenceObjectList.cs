using System;
using System.Collections;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// A reference list looked up by a code of CodeType without knowing the item type.
    /// </summary>
    public interface IReferenceObjectList : IEnumerable
    {
        IIdObject this[object code] { get; }

        Type CodeType { get; }
    }
}
