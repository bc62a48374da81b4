using System;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// Init builds the wrapper type once; GetWrapperType returns it, or null when the build did not
    /// complete.
    /// </summary>
    internal interface IWrapperHelper
    {
        /// <summary>
        /// Returns the type that was created.
        /// </summary>
        /// <returns>A type that represents all the type concatenation with the WrapperHelper.</returns>
        Type GetWrapperType();

        /// <summary>
        /// The main function that is responsible for building up all the types that are dynamically created in the wrapping.
        /// </summary>
        void Init();
    }
}
