/*
 * Reuses the generic slot 82 builder unchanged, with the slot 251 module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot251Builder : Slot82Builder<Slot251BuilderModule>
	{
		public Slot251Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }
	}
}
