/*
 * Applies every registration of the Slot137 module, then adds one per-scope free-spins background
 * component on top.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot149.Animations;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot149BuilderModule : Slot137BuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

            builder.RegisterType<Slot149AdditionalFreeSpinsBgComponent>()
                .InstancePerLifetimeScope();
		}
	}
}
