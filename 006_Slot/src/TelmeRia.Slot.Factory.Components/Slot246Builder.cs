/*
 * Reuses the generic slot 189 builder unchanged, with the slot 246 module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot246Builder : Slot189Builder<Slot246BuilderModule>
	{
		public Slot246Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }
	}
}
