/*
 * Reuses the Slot356 jackpot module and replaces only the social jackpot registration. It
 * registers a panel item module for the Mega jackpot under the name "Slot381MegaJackpot", and
 * registers Slot356JackpotHandlerController as Slot305JackpotHandlerController. The controller is
 * built with the integer 5 and the item controller resolved by that name.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Modules;
using TelmeRia.Slot.Slot.Slot356.ReSpins;

namespace TelmeRia.Slot.Slot.Slot381
{
	public class Slot381JackpotModule : Slot356JackpotModule
	{
		protected override void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
		{
			builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega, "Slot381MegaJackpot", JackpotItemStructureType.Social, "Social Jackpot"));
			// "Slot381MegaJackpot" is passed to the module above and to the named lookup here, so
			// both must change together. InstancePerLifetimeScope gives one controller per Autofac
			// scope.
			builder.RegisterType<Slot356JackpotHandlerController>().As<Slot305JackpotHandlerController>()
				.WithParameter(TypedParameter.From(5))
				.WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot381MegaJackpot"))
				.InstancePerLifetimeScope();
		}
	}
}
