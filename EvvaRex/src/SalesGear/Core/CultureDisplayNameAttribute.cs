/*
 * Declares a display-name attribute whose text CulturePropertyDescriptor uses as a key into the
 * component assembly's resources.
 */
using System;
using System.ComponentModel;

namespace EvvaRex.SalesGear.Core
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public class CultureDisplayNameAttribute : DisplayNameAttribute
    {
        public CultureDisplayNameAttribute(string displayName) : base(displayName){}
    }
}
