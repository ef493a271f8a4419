/*
 * Combines the resource and slot UI control factories and adds an Initialize that takes a scene, a
 * package name and an optional root path. DeInitialize comes from ISlotUiControlFactory.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace Slots.Common.Machines.Resources
{
	public interface ISlotResourceAggregator : IResourceFactory, ISlotUiControlFactory
	{
		void Initialize(ContainerNode slotScene, string packageName,
		                string rootPath = "");
	}
}
