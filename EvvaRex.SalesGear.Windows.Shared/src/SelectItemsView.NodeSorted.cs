/*
 * Orders tree nodes for the alphabetical view: two childless nodes are compared by their text with
 * string's culture-aware CompareTo.
 */
using System.Collections;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Shared
{
    partial class SelectItemsView
    {
        internal class NodeSorted : IComparer
        {
            public int Compare(object x, object y)
            {
                var nodX = (TreeNode)x;
                var nodY = (TreeNode)y;
                // If either node has children, x is always reported first.
                if (nodX.Nodes.Count > 0 || nodY.Nodes.Count > 0)
                    return -1;
                return nodX.Text.CompareTo(nodY.Text);
            }
        }
    }
}
