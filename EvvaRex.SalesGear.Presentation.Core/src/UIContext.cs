using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// Holds one value per type, keyed by the generic type argument; setting the same type again
    /// replaces the value, and a type never set yields default(T).
    /// </summary>
    public class UIContext:IUIContext
    {
        private readonly Dictionary<Type, object> _context = new Dictionary<Type, object>();

        public T GetContext<T>()
        {
            object value;

            // The key is the static T, so a value stored through SetContext<Derived> is not found
            // by GetContext<Base>.
            if (_context.TryGetValue(typeof(T), out value))
                return (T) value;

            return default(T);
        }

        public void SetContext<T>(T value)
        {
            _context[typeof(T)] = value;
        }
    }
}
