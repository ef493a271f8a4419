/*
 * Slot 186 reuses the slot 171 builder unchanged, supplying only its own module.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot186Builder : Slot171Builder<Slot186BuilderModule>
	{
		public Slot186Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}
	}
}
