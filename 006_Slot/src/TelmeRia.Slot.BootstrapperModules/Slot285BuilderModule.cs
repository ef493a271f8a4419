/*
 * Builds the dependency container for sub-game 285 on top of the Slot205 module: all base
 * registrations are kept, the game-state logic and nudging animation controller are bound to their
 * interfaces, and sticky-icon, scatter and animation config types are added, each shared once per
 * lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot205.Nudging.Animation;
using TelmeRia.Slot.Slot.Slot285.Nudging.Animation;
using TelmeRia.Slot.Slot.Slot285.Sticky;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot285BuilderModule : Slot205BuilderModule
    {
        protected override int SubGameId => 285;

        protected override void Load(ContainerBuilder builder)
        {
            // Called first so that later registrations of the same service win under Autofac's
            // last-registered default.
            base.Load(builder);

            builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot285NudgingAnimationController>().As<INudgingAnimationController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot285AnimationConfig>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Popups.FreeSpins.Conditions.FreeSpinPopupsConditionRegistrar>().As<TelmeRia.Core.Conditions.IConditionRegistrar>().InstancePerLifetimeScope();
            // Sticky-icon component, controller and control are registered as their concrete
            // types.
            builder.RegisterType<Slot285StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot285StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot285StickyIconsControl>().InstancePerLifetimeScope();
            builder.RegisterType<Slot285ScatterConfig>().InstancePerLifetimeScope();
        }
    }
}
