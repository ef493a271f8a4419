/*
 * Slot 181 keeps everything the slot 167 builder registers and appends one extra sound component
 * after the base call.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot181;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot181Builder : Slot167Builder<Slot181BuilderModule>
	{
		public Slot181Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			base.Bootstrapper.AddComponent<Slot181RandomSlotSoundsComponent>();
		}
	}
}
