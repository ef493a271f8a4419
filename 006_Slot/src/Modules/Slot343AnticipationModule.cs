/*
 * Sets up reel anticipation for this slot in Autofac. It adds the shared AnticipationModule, then
 * registers two named calculators, a calculator provider and a config provider that each take both
 * the regular and the super free spins variants, a reel anticipator factory and the controller.
 * Every registration here is one instance per lifetime scope. Each lambda runs only at resolve
 * time, so a named registration such as "ScatterCalculator" can come after the provider that asks
 * for it.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Anticipation;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot343.Modules
{
	public class Slot343AnticipationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterModule<AnticipationModule>();
			// Both named calculators must be registered under exactly these names, or resolving
			// the provider fails.
			builder.Register(c => new Slot309AnticipatorCalculatorProvider(c.Resolve<IConditionProvider>(),
				c.ResolveNamed<IAnticipatorCalculator>("ScatterCalculator")
				,c.ResolveNamed<IAnticipatorCalculator>("CashIconCalculator")
				))
				.As<IAnticipatorCalculatorProvider>()
				.InstancePerLifetimeScope();
			builder.Register(c =>
				new Slot309AnticipationCalculatorConfigProvider(c.Resolve<IConditionProvider>(),
					c.ResolveNamed<AnticipationCalculatorConfig>("RegularAnticipationConfig"),
					c.ResolveNamed<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig")))
				.As<IAnticipationCalculatorConfigProvider>()
				.InstancePerLifetimeScope();
			builder.Register(c => new ByCountCalculator(
					c.ResolveNamed<AnticipationCalculatorConfig>("RegularAnticipationConfig")))
				.Named<IAnticipatorCalculator>("ScatterCalculator")
				.InstancePerLifetimeScope();
			// ToList builds a new list from the active lines when the calculator is first resolved
			// in a scope, and that list is what the calculator receives.
			builder.Register(c => new Slot309OnePerReelWithLinesCalculator(
					c.ResolveNamed<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig"), c.Resolve<Slot343Config>().AnticipatorCalculatorConfiguration.ActiveLinesList.ToList()))
				.Named<IAnticipatorCalculator>("CashIconCalculator")
				.InstancePerLifetimeScope();
			// Only the constructor parameter of type IReelSoundModel gets the instance keyed
			// "RegularSounds"; any other parameters resolve as usual.
			builder.RegisterType<Slo309AnticipatorFactory>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
			// Union puts scatter icon indices first, then any cash icons not already present, and
			// drops duplicates. For example, scatter [5] with cash [5, 9] gives [5, 9].
			builder.Register(c => new Slot309AnticipationController(
					EnumerableExtensions.ToConvertedList(c.Resolve<IGraphicsSlotParams>().ScatterIcons, i => i.IconIndex)
						.Union(c.Resolve<Slot343Config>().CashIconsConfig.CashIcons).ToList(),
					c.Resolve<IAnticipatorCalculatorProvider>(),
					c.Resolve<IAnticipationProvider>()))
				.As<IAnticipationController>()
				.InstancePerLifetimeScope();
		}
	}
}
