/*
 * A concrete view over ISelectionItem subjects that adds nothing to the generic SubjectView base.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public class SelectItemsViewGen : SubjectView<ISelectionItem>
    {
        public SelectItemsViewGen()
        {
        }
    }


}
