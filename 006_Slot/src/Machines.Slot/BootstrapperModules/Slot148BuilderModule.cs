/*
 * Sets up the Autofac container for the Slot148 machine. It first applies the registrations of the
 * dynamic state-machine base module. It then binds Slot148 parameters, animation,
 * wheel-of-fortune, sticky and random wild, sound and layout components. Every registration here
 * is per lifetime scope, so all consumers within one scope share a single instance. Registrations
 * with As<T>() expose the type only as T, while those without it resolve only by their concrete
 * type. Lambda registrations build the object directly from Slot148Constants or fixed values
 * instead of letting Autofac choose constructor arguments.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot148;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot148.Sticky;
using TelmeRia.Slot.Slot.Slot148.RandomWild;
using TelmeRia.Slot.Slot.Slot141.Reels;
using TelmeRia.Shared.Slot.Components.Sounds;
using Slots.Common;
using Slots.Common.Utils;
using IResourceNameConvention = TelmeRia.Slot.IResourceNameConvention;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot148BuilderModule : DynamicGameStateMachineBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
		    // Runs before the registrations below. If the base module registers any of the same
		    // services, these later ones win for single resolves, because Autofac returns the last
		    // registration by default.
		    base.Load(builder);

			builder.RegisterType<Slot148SlotParams>()
			    .As<IGraphicsSlotParams>()
			    .InstancePerLifetimeScope();

			builder.RegisterType<Slot148WheelOfFortuneParameters>()
			    .As<LinearWheel.IWheelOfFortuneParameters>()
			    .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148RandomWildAnimationParameters>()
		        .As<IRandomWildAnimationParameters>()
		        .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148IconModelComponent>()
		        .As<DefaultIconModelComponent>()
		        .InstancePerLifetimeScope();

		    // The lambda fixes the constructor argument to true, and the instance is exposed only
		    // as ReelEngineComponentBase, not as ReelEngineComponent.
		    builder.Register(c => new ReelEngineComponent(true))
		        .As<ReelEngineComponentBase>()
		        .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148SubstituteIconsFinder>()
		        .As<IIconsFinder>()
		        .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148RandomWildComponent>()
		        .InstancePerLifetimeScope();

		    builder.RegisterType<TotalWinAnimationComponent>()
		        .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148ScatterAnimationComponent>()
		        .As<ScatterAnimationComponent>()
		        .InstancePerLifetimeScope();

		    builder.RegisterType<Slot148RegularSpinAnimationComponent>()
		        .As<RegularSpinAnimationComponent>()
		        .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot148ReelsSubstituteHelper>()
                .As<IReelsSubstituteHelper>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot148GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot148BaloonComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot148WheelOfFortuneComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot148DisplayWheelOfFortuneComponent>()
                .InstancePerLifetimeScope();

            // The wheel parameters are resolved from the container, so within a scope the bonus
            // gets the same Slot148WheelOfFortuneParameters instance registered above. The
            // mini-game list is fixed from Slot148Constants.
            builder.Register(c => new Slot148WheelOfFortuneBonus(c.Resolve<IEventAggregator>(),
                    c.Resolve<LinearWheel.IWheelOfFortuneParameters>(), Slot148Constants.MiniGames))
                .InstancePerLifetimeScope();

            // Both constructor arguments are Slot148Constants.UpperIcons.
            builder.Register(c => new DefaultIconsDrawOrderComponent(Slot148Constants.UpperIcons, Slot148Constants.UpperIcons))
                .InstancePerLifetimeScope();

            // The icon id 41 given here is the same id passed to BaseStickyWildHelper below. The
            // two are written out separately, so changing one without the other leaves the
            // components working with different ids.
            builder.Register(c => new StickyIconsDrawOrderComponent(Slot148Constants.UpperIcons, new int[]{41}))
                .InstancePerLifetimeScope();

            // The random wild icon ids come from Slot148Constants rather than from the container.
            builder.Register(c => new Slot148RandomWildIconComponent(Slot148Constants.RandomWildIconIds))
                .InstancePerLifetimeScope();

            builder.Register(c => new BaseStickyWildHelper(41))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot148StickyWildComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>()
                .InstancePerLifetimeScope();

            // SlotStateListenerComponent must be resolvable from this container for the lambda to
            // succeed. The free-spins sound ids are fixed from Slot148Constants.
            builder.Register(c => new MultiFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), Slot148Constants.FreeSpinsSoundsIds))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // DeviceScreen comes from the container, while both vectors are fixed values; the
            // second one has the same component on both axes.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Monosyne.Vector2D(-32f, 5f), new Monosyne.Vector2D(1.09f, 1.09f)))
                .InstancePerLifetimeScope();

        }
	}
}
