/*
 * Gives the game a landscape start orientation, and each Create call wraps the given Autofac scope
 * in a new SlotBootstrapper for the Slot379Builder.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot379
{
	public class Slot379MaasBuilderFactory : IComponentsBuilderFactory
	{
		public GameOrientation InitialOrientation => GameOrientation.Landscape;

		public ICommonComponentsBuilder Create(ILifetimeScope scope)
		{
			SlotBootstrapper slotBootstrapper = new SlotBootstrapper(scope);
			return new Slot379Builder(slotBootstrapper);
		}
	}
}
