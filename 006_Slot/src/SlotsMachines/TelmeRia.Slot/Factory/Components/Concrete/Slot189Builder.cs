/*
 * Binds the generic slot 189 builder to its module, adding nothing.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot189Builder : Slot189Builder<Slot189BuilderModule>
	{
		public Slot189Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}
	}
}
