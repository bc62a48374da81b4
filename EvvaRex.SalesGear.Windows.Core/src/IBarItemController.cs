/*
 * Contract for a ribbon item controller: a command name, assigned roles, an always-enabled flag,
 * and enablement checks against RibbonState.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Windows.Core
{
    public interface IBarItemController
    {
        bool AlwaysEnabled { get; set; }
        string CommandName { get;  }
        void AddRoles(string[] roles);
        void Enable(RibbonState state);
        bool IsEnabled(RibbonState state);
        bool HasRole(RibbonState state);
    }
}
