/*
 * Wires the game-type 135 machine into Autofac on top of the shared dynamic state-machine base
 * module. A respins adapter serves as the game state machine. Four IStateMachineBehavior
 * implementations are added, so a consumer resolving the collection receives all four in
 * registration order. A rhombus-shaped reel engine replaces the shared reel engine abstraction,
 * and game-135 components provide wilds, progress panel, sounds, footer and the network provider
 * factory. Several registrations chain through each other: the progress panel view reuses the
 * flying-animation component, and the wild activator reads reel data from the slot params. All
 * instances are per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.Slot.Slot135;
using TelmeRia.Slot.Slot.Slot135.ProgressBonus;
using TelmeRia.Slot.Slot.Slot135.ReferenceAnimation;
using TelmeRia.Slot.Slot.Slot135.SlotAnimation;
using TelmeRia.Slot.Slot.Slot135.StateMachine;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules {
    public class Slot135BuilderModule : DynamicGameStateMachineBuilderModule {
        protected override void Load(ContainerBuilder builder) {
            // Base registrations first, so services registered again below take precedence when
            // resolved singly.
            base.Load(builder);
            // Scale component gets the device screen plus two fixed vectors, (-30, 20) and (1,
            // 1.12).
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20),
                    new Vector2D(1, 1.12f)))
                .InstancePerLifetimeScope();
            // One adapter instance per scope serves as both the generic game state machine and the
            // respins state machine, because both As calls belong to the same registration.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            // All four behaviors below share the IStateMachineBehavior service; resolving
            // IEnumerable yields them in this order, while a single resolve returns only the last
            // one.
            builder.RegisterType<Slot135StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot135SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135ExpandableWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135ExpandableWildOperations>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135StickyWildComponent>().InstancePerLifetimeScope();
            // The activator is cast to IReferenceObjectActivator because TypedParameter matches by
            // exact type, so it must match the constructor parameter's declared interface type.
            builder.RegisterType<ReferenceFlyingAnimationComponent>()
                .WithParameter(TypedParameter.From(
                    (IReferenceObjectActivator)new ReferenceObjectActivator(
                        new AnimationNameConvention())))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot135FairyAnimationComponent>().InstancePerLifetimeScope();
            // IGraphicsSlotParams is resolved twice but yields the same per-scope
            // Slot135SlotParams, so reel count and wild icons come from one object; the literals 1
            // and {2} are passed unchanged.
            builder.Register(c => new Slot135WildActivatorComponent(
                    c.Resolve<IGraphicsSlotParams>().ReelCount,
                    c.Resolve<IGraphicsSlotParams>().WildIcons,
                    c.Resolve<IDispatcher>(),
                    1,
                    new List<int>() {2}))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot135IconsFinder>().As<IIconsFinder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135SubstituteIconsHolder>().As<ISubstituteIconsHolder>().InstancePerLifetimeScope();
            // TypedParameter.From(33) supplies the constructor's int parameter; other parameters
            // are resolved from the container.
            builder.RegisterType<Slot135SubstituteWildComponent>()
                .WithParameter(TypedParameter.From(33))
                .InstancePerLifetimeScope();
            // AsSelf plus As<ISlotBonus> expose one per-scope instance under both its concrete
            // type and the bonus interface.
            builder.RegisterType<Slot135ProgressionGameMapComponent>().AsSelf().As<ISlotBonus>()
                .InstancePerLifetimeScope();
            // Draw order gets ids {32, 33} and null for its second argument.
            builder.Register(c =>
                    new DefaultIconsDrawOrderComponent(new List<int>()
                            {32, 33},
                        null))
                .InstancePerLifetimeScope();
            // The Slot129ProgressPanelView resolved here is the Slot135ProgressPanelView
            // registered next, because that registration is exposed under the Slot129 view type.
            builder.Register(c => new Slot129ProgressPanel(c.Resolve<Slot129ProgressPanelView>(),
                    new List<int>() {13}))
                .InstancePerLifetimeScope();
            // The view receives the event aggregator, the literals 13 and 17, and the same
            // per-scope ReferenceFlyingAnimationComponent registered above, so panel and flying
            // animations share that component.
            builder.Register(c => new Slot135ProgressPanelView(c.Resolve<IEventAggregator>(),
                    13,
                    17, c.Resolve<ReferenceFlyingAnimationComponent>()))
                .As<Slot129ProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // The three sound names are passed positionally; reels_spin_0 appears twice.
            builder.Register(
                    c => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "reels_spin_0",
                        "reels_spin_1", "reels_spin_0"))
                .InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // The rhombus engine receives the symmetric five-entry array {5, 4, 3, 4, 5}, an
            // offset calculator and true, and replaces the base ReelEngineComponentBase for single
            // resolution.
            builder.Register(c => new RhombusReelEngineComponent(new[] {5, 4, 3, 4, 5},
                new RhombusReelEngineOffsetCalculator(), true))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot135RespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            // Game-135 provider factory bound to IProviderFactory, so network providers resolved
            // in this scope come from it.
            builder.RegisterType<Game135NetApiProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot135StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
        }
    }
}
