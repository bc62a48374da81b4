/*
 * Subclasses EditorController without adding behaviour; its constructor only passes the Unity
 * container, application controller and NavTreeBuilder on to the base.
 */
using Unity;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;

namespace EvvaRex.SalesGear.Interop.Main
{
	public class EditorControllerInterop : EditorController
	{
		public EditorControllerInterop(IUnityContainer iocContainer, IApplicationController appController, NavTreeBuilder treeBuilder)
            : base(iocContainer, appController, treeBuilder)
		{
		}	
	}
}
