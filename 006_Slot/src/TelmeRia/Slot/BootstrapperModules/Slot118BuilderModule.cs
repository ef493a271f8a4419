/*
 * Sets up slot 118 on top of the multi-engine module. It registers a custom state-machine
 * behaviour, a per-game config loaded by sub-game id, landing animation, jackpot and mini-slot
 * components. It also registers slot 118 replacements for the shared footer, animation, sound,
 * icon model and reel engine types. The loaded Slot118Config is registered once per scope and read
 * by the two landing registrations, so they share one loaded config. Jackpot names and icons come
 * from Slot118Constants. A decorator wraps the resolved spin requestor, so spin requests pass
 * through slot 118 code.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Footer;
using TelmeRia.Slot.Slot.Slot118.StateMachine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot118BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// This index is shared by the landing animator and the touch-area template provider so
        /// that both receive the same icon holder index. Changing it changes both together.
        /// </summary>
        private const int CheatIconHolderIndex = 0;

        /// <summary>
        /// The property is virtual so that a derived module can load a different custom config. The
        /// default of 118 is what gets passed to LoadCustomConfig.
        /// </summary>
        protected virtual int SubGameId => 118;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The behaviour is closed over SpinResponse, which matches the
            // ISpinRequestor<SpinResponse> that is decorated at the end of Load.
            builder.RegisterType<Slot118StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // Both vectors are per-slot literals. Slot114 passes (-30, 5) and (1.09, 1.09) to the
            // same constructor.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 20f), new Vector2D(1.0f, 1.12f)))
                .InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create<Slot118SlotParams>())
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            // One registration serves both ICustomGameConfig and Slot118Config. Within a scope,
            // the lambda loads the config once and both keys share the result.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot118Config>(SubGameId))
                .As<ICustomGameConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();
            // ToList builds a new list from the config's icons for this component. The animation
            // name and the one-entry name array are literals.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot118Config>().MixedLandingAnimationIcons.ToList(), "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            // This receives the MixedLandingAnimationIcons sequence itself, not a list copy. It
            // also receives a one-element array holding CheatIconHolderIndex, which is 0, and the
            // flag false.
            builder.Register(
                    c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(new[] { CheatIconHolderIndex }, false, c.Resolve<Slot118Config>().MixedLandingAnimationIcons))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            // This replaces any DefaultIconModelComponent registered by base.Load, because later
            // registrations win.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118IconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118GameZoneManager>()
                .InstancePerLifetimeScope();
            // One registration serves two footer base types, so code asking for either one shares
            // a single footer instance per scope.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot118.Slot118FooterComponent>()
                .As<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            // TypedParameter matches a constructor parameter by the exact type of
            // Slot118Constants.JackpotNames. If that constant's type changes, the constructor
            // parameter's type must change with it.
            builder.RegisterType<InnerTickableJackpotPanelComponent>()
                .WithParameter(TypedParameter.From(Slot118Constants.JackpotNames))
                .As<IJackpotComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118MiniSlotWinManager>()
                .WithParameter(TypedParameter.From(Slot118Constants.JackpotIcons))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            // The same CheatIconHolderIndex, 0, is supplied as an int constructor argument. This
            // keeps the provider in step with the landing animator's holder array.
            builder.RegisterType<MultiEngineTouchAreaPlaceholderTemplateProvider>()
                .As<ITouchAreaPlaceholderTemplateProvider>()
                .WithParameter(TypedParameter.From(CheatIconHolderIndex))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118MiniSlotAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118MiniSlotsSwitcher>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118LogoAnticipationHelper>()
                .InstancePerLifetimeScope();
            // Consumers of ReelEngineComponentBase receive the slot 118 reel engine, shared within
            // the scope.
            builder.RegisterType<Slot118ReelEngineComponent>()
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118FreeSpinsBgSoundComponent>()
                .As<AlternativeFreeSpinsBgSoundComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118ReelSoundModelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118TotalWinAnimationComponent>()
                .As<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot118GameStateMachineLogicComponentListener>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();
            // The decorator wraps whatever ISpinRequestor<SpinResponse> the container resolves,
            // including one registered by base.Load. It receives the inner requestor through its
            // constructor.
            builder.RegisterDecorator<Slot118SpinRequestorDecorator, ISpinRequestor<SpinResponse>>();
        }
    }
}
