/*
 * Reuses the slot 221 builder with the slot 221 module, adding nothing.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot255Builder : Slot221Builder<Slot221BuilderModule>
	{
		public Slot255Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
	}
}
