/*
 * Declares a view class for Agreement that adds no members to its SubjectView base.
 */
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    public class TELRIVIORemunerationViewGen : SubjectView<Domain.Work.Agreements.Agreement>
    {
        /// <summary>
        /// The empty body only runs the base class's parameterless constructor.
        /// </summary>
        public TELRIVIORemunerationViewGen()
        {
        }
    }
}
