/*
 * Extends the dynamic state-machine builder for Slot38: after the base defaults it swaps the
 * common wild activator for a simpler one and adjusts where two other components sit in the list.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot38;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot38Builder : DynamicGameStateMachineIocBuilder<Slot38BuilderModule>
	{
		public Slot38Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			// Does the swap in one call instead of a separate removal and addition.
			Bootstrapper.ReplaceComponent<CommonWildActivatorComponent, SimpleWildActivatorComponent>();
			
			Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
			Bootstrapper.InsertAfter<Slot38IndicatorCorrectionComponent, StateMachineFreeDoubleXpComponent>();
		}
	}
}
