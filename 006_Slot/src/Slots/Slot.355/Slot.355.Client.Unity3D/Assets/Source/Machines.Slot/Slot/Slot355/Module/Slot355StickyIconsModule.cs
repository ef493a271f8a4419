/*
 * Registers the sticky icon controller, factory, provider and visibility processor, one each per
 * lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
	public class Slot355StickyIconsModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<Slot355StickyIconsController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355StickyIconsFactory>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355StickyIconsProvider>().InstancePerLifetimeScope();
			// AutoActivate creates the processor when the container is built, even if nothing asks
			// for it.
			builder.RegisterType<Slot355StickyIconsVisibilityProcessor>().InstancePerLifetimeScope().AutoActivate();
		}
	}
}
