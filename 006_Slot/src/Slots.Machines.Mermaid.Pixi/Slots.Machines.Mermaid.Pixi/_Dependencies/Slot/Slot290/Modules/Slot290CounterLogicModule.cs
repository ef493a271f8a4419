/*
 * Wires the Slot290 free-spin and re-spin counter pieces into Autofac: one counter service, its
 * controller and several counter components. Each is created once per lifetime scope, so every
 * resolver in a scope shares the same instance.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Component;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
	public class Slot290CounterLogicModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Exposed only through ISlot290Counter, so asking for the concrete Slot290Counter type
			// does not resolve.
			builder.RegisterType<Slot290Counter>()
				.As<ISlot290Counter>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290CounterController>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot290EndOfFreeSpinsFooterLockComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290FreeSpinCounterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290ReSpinCounterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290ReSpinUpdateCounterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290FreeSpinRecoveryCounterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290ReSpinsRecoveryCounterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot290HideCounterComponent>()
				.InstancePerLifetimeScope();
		}
	}
}
