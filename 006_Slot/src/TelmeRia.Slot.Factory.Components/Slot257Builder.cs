/*
 * Reuses Slot231Builder's logic with Slot257BuilderModule, passing the bootstrapper straight
 * through and adding nothing.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot257Builder : Slot231Builder<Slot257BuilderModule>
	{
		public Slot257Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
	}
}
