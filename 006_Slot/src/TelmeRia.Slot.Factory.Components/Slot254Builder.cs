/*
 * Reuses the generic slot 118 builder unchanged, with the slot 254 module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot254Builder : Slot118Builder<Slot254BuilderModule>
	{
		public Slot254Builder(SlotBootstrapper bootstraper) : base(bootstraper) { }
	}
}
