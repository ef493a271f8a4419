/*
 * Autofac modules that wire Slot371 by reusing Slot336 components. The scatter-upgrade module
 * registers two scatter-upgrade processors, a regular one and a red one. Each gets its own named
 * sticky-icon and good-fortune controllers. The regular good-fortune controller is a conditional
 * wrapper that chooses between a base-game instance and a re-spin instance. The MAAS module
 * registers this slot's API and its services. It also registers response providers as single
 * instances, each exposed through several interfaces.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot371.Api;
using TelmeRia.Slot.Slot.Slot371.GoodFortune;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;
using TelmeRia.Slot.Slot.Slot336.Api;
using TelmeRia.Slot.Slot.Slot336.ApiService;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;
using TelmeRia.Slot.Slot.Slot336.Services;

namespace TelmeRia.Slot.Slot.Slot371.Modules
{
	public class Slot371ScatUpgradeModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			// Both regular controllers are the same type and differ only in the string passed to
			// them. They are told apart by name, so the conditional wrapper below can request each
			// one.
			builder.RegisterType<Slot336GoodFortuneRegularController>()
				.WithParameter(TypedParameter.From("good_fortune_animation"))
				.Named<ISlot336GoodFortuneController>("good_fortune_regular_base")
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot336GoodFortuneRegularController>()
				.WithParameter(TypedParameter.From("good_fortune_animation_respins"))
				.Named<ISlot336GoodFortuneController>("good_fortune_regular_respins")
				.InstancePerLifetimeScope();

            // Built with a lambda because it needs two services of the same interface, picked by
            // name. Plain type registration cannot express that.
            builder.Register(c =>
                new Slot371GoodFortuneConditionalController(
                    c.Resolve<IConditionProvider>(), 
					c.ResolveNamed<ISlot336GoodFortuneController>("good_fortune_regular_base"),
					c.ResolveNamed<ISlot336GoodFortuneController>("good_fortune_regular_respins")
				))
                .Named<ISlot336GoodFortuneController>("good_fortune_regular")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336GoodFortuneRedController>()
				.Named<ISlot336GoodFortuneController>("good_fortune_red")
				.InstancePerLifetimeScope();

			// The string, the sticky-icon controller and the good-fortune controller are matched
			// by type and name. Renaming a key here without renaming its registration breaks
			// resolution.
			builder.RegisterType<Slot336ScatterUpgradeProcessor>()
				.WithParameter(TypedParameter.From("regular"))
				.WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRegularSticky"))
				.WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot336GoodFortuneController>("good_fortune_regular"))
				.As<ISlot336ScatterUpgradeProcessor>()
				.InstancePerLifetimeScope();

			// Both processors are registered as ISlot336ScatterUpgradeProcessor. Resolving a
			// collection returns both, while resolving a single instance returns the last one
			// registered, which is this red one.
			builder.RegisterType<Slot336ScatterUpgradeProcessor>()
				.WithParameter(TypedParameter.From("red"))
				.WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IStickyIconController>("ReSpinRedSticky"))
				.WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot336GoodFortuneController>("good_fortune_red"))
				.As<ISlot336ScatterUpgradeProcessor>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot336ScatterUpgradeController>()
				.As<ISlot336ScatterUpgradeController>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot336ScatterUpgradeProvider>()
					.As<ISlot336ScatterUpgradeProvider>()
					.InstancePerLifetimeScope();

		}
	}

	public class Slot371MaasModule : Module
	{
		protected override void Load (ContainerBuilder builder)
		{
			base.Load(builder);

			// ExternallyOwned means the container does not dispose these instances; whoever
			// resolves them must.
			builder.RegisterType<Slot371MaasApi>().As<ISlot336MaasApi>().ExternallyOwned();
			builder.RegisterType<Slot336Service>().As<ISlot336Service>().ExternallyOwned();

			builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
			
			builder.RegisterType<Slot336MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();
			builder.RegisterType<VellaTixProgressProvider>().As<IVellaTixProgressProvider>().InstancePerLifetimeScope();

			// One registration with several As calls, so every interface listed resolves to the
			// same single instance. A spin model written through the writable interface is seen by
			// readers of the other interfaces.
			builder.RegisterType<WritableResponseProvider<Slot336MaasSpinModel>>()	
			.As<IResponseProvider<Slot336MaasSpinModel>>()
			.As<IResponseProvider<IBaseMaasResponse>>()
			.As<IWritableResponseProvider<Slot336MaasSpinModel>>()
			.SingleInstance();

			// The same sharing applies here: start-game, jackpot and route readers all see the one
			// stored start-game model.
			builder.RegisterType<WritableResponseProvider<Slot336MaasStartGameModel>>()
			.As<IResponseProvider<Slot336MaasStartGameModel>>()
			.As<IResponseProvider<IStartGameRoutResponse>>()
			.As<IResponseProvider<ICommunalJackpotBonusProvider>>()
			.As<IWritableResponseProvider<Slot336MaasStartGameModel>>()
			.SingleInstance();
		}
	}
}
