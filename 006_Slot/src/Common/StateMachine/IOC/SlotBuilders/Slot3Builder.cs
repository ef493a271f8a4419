/*
 * Extends the dynamic state-machine builder for Slot3 by removing the common wild activator and
 * adding two free-spin background components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot3;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot3Builder : DynamicGameStateMachineIocBuilder<Slot3BuilderModule>
	{
		public Slot3Builder(SlotBootstrapper componentCollection) : base(componentCollection) { }

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            // These are separate statements rather than a chain, so they run one after another
            // after the removal.
            Bootstrapper.AddComponent<AlternativeFreeSpinsBgSoundComponent>();
            Bootstrapper.AddComponent<Slot3AdditionalFreeSpinBgComponent>();
		}
	}
}
