/*
 * Loads this slot's custom configuration once per lifetime scope and exposes its sections as
 * separate services. The whole Slot290Config comes from the config manager for the current slot
 * id. Each section registration resolves that same per-scope object and returns one of its
 * properties, so all sections in a scope come from one load. Some sections are also published
 * under interfaces from shared or other slot namespaces. The slot params object is registered both
 * as itself and, through a post-construction factory, as IGraphicsSlotParams.
 */
using Autofac;
using Autofac.Builder;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Slot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot288.Config.Reel;
using TelmeRia.Slot.Slot.Slot290.Config;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.Slot.Slot290.Config.Character;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using TelmeRia.Slot.Slot.Slot290.Config.FeatureBet;
using TelmeRia.Slot.Slot.Slot290.Config.FreeSpins;
using TelmeRia.Slot.Slot.Slot290.Config.Nudging;
using TelmeRia.Slot.Slot.Slot290.Config.Regular;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.Config.Switcher;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
	public class Slot290ConfigModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// CurrentSlotId is read at resolve time, so the id in effect when a scope first
			// resolves Slot290Config decides which config that scope keeps.
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot290Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.InstancePerLifetimeScope();

			builder.Register<GameInfo>(c => new GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.InstancePerLifetimeScope();

			// A registration with several As clauses still runs one lambda, so within a scope
			// every listed service returns the same section object.
			builder.Register(c => c.Resolve<Slot290Config>().FreeSpins)
				.As<ISlot290ReplaceIconsConfig>()
				.As<Slot290FreeSpinsConfig>()
				.InstancePerLifetimeScope();

			// This section also serves ILandingIconsConfig, which the anticipation module reads
			// for the character landing icons.
			builder.Register(c => c.Resolve<Slot290Config>().Regular)
				.As<ILandingIconsConfig>()
				.As<Slot290RegularConfig>()
				.As<ISlot288ReelConfig>()
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().FeatureBet)
				.As<ISlot290IndicatorButtonConfig>()
				.As<Slot290FeatureBetConfig>()
				.As<ISlot273FeatureBetIndicatorConfig>()
				.As<ISlot273IndicatorStatesConfig>()
				.InstancePerLifetimeScope();

			// Registrations without an As clause are exposed only under the property's own type.
			builder.Register(c => c.Resolve<Slot290Config>().ScatterAnticipation)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().Anticipation)
				.As<IAnticipationConfig>()
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().Switcher)
				.As<IDefaultSwitcherConfig>()
				.As<Slot290SwitcherConfig>()
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().Nudging)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().FakeReels)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().ReSpins)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().ReSpinsFeatures)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().JackpotFeature)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().ExpandFeature)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().CashIcons)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().ReSpinsPaytable)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().Character)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot290Config>().Sticky)
				.As<ISlot290IconSynchronizationConfig>()
				.As<Slot290StickyIconConfig>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot290SlotParams>()
				.InstancePerLifetimeScope();
			// The delegate resolves the Slot290SlotParams registered just above, so
			// IGraphicsSlotParams is backed by that registration. The anticipation module reads
			// ScatterIcons through this service.
			builder
				.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot290SlotParams>()))
				.As<IGraphicsSlotParams>()
				.InstancePerLifetimeScope();
		}
	}
}
