/*
 * Slot 176 reuses the slot 155 builder unchanged, supplying only its own module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot176Builder : Slot155Builder<Slot176BuilderModule>
	{
		public Slot176Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}
	}
}
