/*
 * Configures the Slot3 game on the dynamic game state machine setup. After the base registrations,
 * it sets the graphics parameters, cheat reel naming, the spin animation, the footer, the scatter
 * type and sequence scatter pay, reel preparation, icon enumeration, background sound and
 * centering. It shares one BetManager as GameFeatureManager. All services are scoped per lifetime
 * scope.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.Conventions;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot3;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot3BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Only two properties are set: ShowFooterInMiniGame is false and
            // IsCustomFreeSpinsCounter is true. The rest keep their DefaultGraphicsSlotParams
            // defaults. The SlotCommon prefix selects that namespace's IGraphicsSlotParams.
            builder.Register(_ => new DefaultGraphicsSlotParams
            {
                ShowFooterInMiniGame = false,
                IsCustomFreeSpinsCounter = true,
            })
                .As<SlotCommon.IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot3ReelCheatNameConventions>()
                .As<IReelCheatNameConventions>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot3RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot3FooterWithGameStateMachine>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            
            // Built with the fixed arguments false and 1, and resolvable only as ScatterType.
            builder.Register(_ => new ScatterType(false, 1))
                .InstancePerLifetimeScope();
            // The sequence scatter pay component is handed out wherever a
            // ScatterAnimationComponent is requested.
            builder
                .RegisterType<Slot3SequenceScatterPayComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();
            
            // Replaces the config reels preparer with the shifting variant.
            builder
                .RegisterType<ShiftIconsConfigReelsPreparer>()
                .As<SlotCommon.IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            
            // Built by a lambda because, apart from the state listener, the arguments are fixed
            // strings and a one-item array that the container cannot supply. It is resolvable only
            // by its concrete type.
            builder.Register(c => new AlternativeBgSoundComponentWithScatter(c.Resolve<SlotStateListenerComponent>(), "sound", "stop_sound", new[] { "free_spins_bg" }))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot3AdditionalFreeSpinBgComponent>()
                .InstancePerLifetimeScope();

            // Both lookups, BetManager and GameFeatureManager, get the same per-scope instance.
            builder
                .RegisterType<BetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();
        }
    }
}
