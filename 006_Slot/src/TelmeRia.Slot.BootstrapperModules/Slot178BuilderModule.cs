/*
 * Configures the Autofac container for machine 178 by adding registrations on top of those from
 * MultiEngineComponentsBuilderModule, mixing components from the Slot178, Slot170 and Slot137
 * namespaces. Load lets the base module register first, then adds its own types and replacements.
 * For a service registered more than once, a single resolve returns the last registration, while a
 * collection resolve returns all of them. Every registration uses InstancePerLifetimeScope, so
 * each component is created once per scope and shared by everything that depends on it. Lambda
 * registrations resolve their dependencies only when activated, so line order matters only where a
 * service is registered twice.
 */
using System.Linq;
using Autofac;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Slot.Slot.Slot137.ReelsEngine;
using TelmeRia.Slot.Slot.Slot170;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Animation.Reference;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.Slot.Slot178.Denomination.Popup;
using TelmeRia.Slot.Slot.Slot178.StateMachine;
using Vector2D = Monosyne.Vector2D;
using RegularSpinAnimationComponent = TelmeRia.Slot.Actions.Lines.Animations.RegularSpinAnimationComponent;
using ScatterAnimationComponent = TelmeRia.Slot.Actions.Lines.Animations.ScatterAnimationComponent;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot178BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Used here only to choose which custom config is loaded below; a derived module that
        /// overrides it changes that config while keeping all other wiring.
        /// </summary>
        protected virtual int MachineId => 178;

        protected override void Load(ContainerBuilder builder)
        {
            // Must stay first: a single resolve returns the last registration, so registering
            // after the base lets these types win over any base registrations for the same
            // services, such as FooterComponent or LineRendererComponent.
            base.Load(builder);
            // All four behaviors register as IStateMachineBehavior and Autofac keeps each one, so
            // a consumer resolving a collection gets them in this order, while a single resolve
            // gets only the last.
            builder.RegisterType<Slot178StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope serves both the core IGameStateMachine and
            // IRespinsStateMachine. The free-spins registration at the end resolves the
            // IGameStateMachine from the GenericStateMachine namespace, which is a different
            // interface, so this registration does not supply it.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot178SoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DenominationHelper>().As<IDenominationHelper>().InstancePerLifetimeScope();
            // Fixed constructor arguments are passed directly instead of resolved, and every
            // consumer below that asks for IRespinHelper receives this same per-scope instance.
            builder.Register(c => new Slot178RespinHelper(0, 5)).As<IRespinHelper>().InstancePerLifetimeScope();
            builder.Register(c => new Slot178ReSpinsActivityEngineDetector(20)).As<IActivityReSpinDetector>().InstancePerLifetimeScope();
            // Both injected services are resolved from the scope, so this panel shares its
            // detector instance with the reel engine, sticky icon and animation components
            // registered after it.
            builder.Register(c => new Slot178DenominationPanelComponent(c.Resolve<IDenominationHelper>(), c.Resolve<IActivityReSpinDetector>(), Slot178Constants.SelectScatterMiniGameIds, Slot178Constants.MightyCashIds)).InstancePerLifetimeScope();
            // Registered as itself and as IAnimMultiReelEngine, so both lookups return the same
            // object within a scope.
            builder.Register(c => new Slot178AnimMultiReelEngineComponent(c.Resolve<IActivityReSpinDetector>(), 5, 0, Slot178Constants.SelectScatterMiniGameIds)).AsSelf().As<IAnimMultiReelEngine>().InstancePerLifetimeScope();
            builder.Register(c => new Slot178ReSpinStickyIconComponent(c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178DenominationPanelComponent>(), c.Resolve<Slot178SoundComponent>(), 5, 31)).InstancePerLifetimeScope();
            builder.Register(c => new Slot178IconsValueProvider(31)).InstancePerLifetimeScope();
            // Loads the custom Slot137Config for MachineId once per scope and exposes that one
            // object under four service types; the respin counter panel below reads
            // RespinCounterUpdateDelay from it.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot137Config>(MachineId)).AsSelf().As<ISlot137Config>().As<IJackpotConfig>().As<ISlotSwitcherConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot178StartSlotPopupsComponent>().InstancePerLifetimeScope();
            // OnActivated calls PostConstruction after construction finishes, once for each new
            // instance, so an instance created with new instead of through the container skips
            // that step.
            builder.RegisterType<Slot178SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope().OnActivated(p => p.Instance.PostConstruction());
            builder.RegisterType<Slot178IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
            // TypedParameter supplies the int constructor argument by type, and the other
            // arguments still come from the container. The literal 5 recurs in many registrations
            // as separate values, so changing one does not change the others.
            builder.RegisterType<Slot137ReelEngineComponent>().WithParameter(TypedParameter.From(5)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSpinRequestor>().WithParameter(TypedParameter.From(5)).As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineGameStateMachineComponent>().WithParameter(TypedParameter.From(5)).As<BaseGameLogicComponent>().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-31f, -13f), new Vector2D(1.12f, 1.12f))).InstancePerLifetimeScope();
            builder.RegisterType<Slot178DeinitSlotVideosComponent>().WithParameter(TypedParameter.From(31)).InstancePerLifetimeScope();
            builder.Register(c => new Slot137IconsCashComponent(c.Resolve<Slot178IconsValueProvider>(), Slot178Constants.MightyCashIds, new[] { 0, 5 })).As<CashIconsComponent>().InstancePerLifetimeScope();
            // ToList and ToArray give the component new collections built from the constants, so
            // it does not hold the constants' own collection objects.
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(Slot178Constants.LandingIds.ToList(), Slot178Constants.MightyCashIds.ToArray())).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsBackgroundChangeOnEnteringComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot178RegularAnimationIconComponent(c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178DenominationPanelComponent>(), c.Resolve<Slot178SoundComponent>(), 5, new[] { 0, 5 })).InstancePerLifetimeScope();
            builder.RegisterType<Slot178JackpotComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot178ScatterFeatureSelectorComponent(c.Resolve<IRespinHelper>(), c.Resolve<Slot178RegularAnimationIconComponent>(), Slot178Constants.SelectScatterMiniGameIds, c.Resolve<IStageHolder>())).InstancePerLifetimeScope();
            builder.Register(c => new Slot178ReferenceFliyngAnimationComponent()).InstancePerLifetimeScope();
            builder.Register(c => new Slot178StaticReferenceAnimationComponent()).InstancePerLifetimeScope();
            // The FreeSpinsActivityEngineDetector is created inline rather than resolved, so this
            // replacer gets its own detector instead of a shared one. The two animation components
            // it receives are the per-scope instances registered on the two lines above.
            builder.Register(c => new Slot178ReferenceFrespinWildReplacerComponent(new Slot178IconReplaceRule(), new FreeSpinsActivityEngineDetector(), c.Resolve<Slot178SoundComponent>(), c.Resolve<Slot178ReferenceFliyngAnimationComponent>(), c.Resolve<Slot178StaticReferenceAnimationComponent>())).InstancePerLifetimeScope();
            builder.RegisterType<Slot178FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Game178NetApiProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(Slot178Constants.LandingIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // Two ILandingAnimator registrations coexist. A collection resolve, such as
            // ILandingAnimator[] in the free-spins registration, receives both, while a single
            // resolve gets the later one.
            builder.Register(c => new BaseLandingAnimationComponent<Slot137ScatterLandingAnimator>(0.GetArray(), false, 1)).As<ILandingAnimator>().InstancePerLifetimeScope();
            // new int[1] is an array holding a single zero.
            builder.Register(c => new BaseLandingAnimationComponent(new int[1], false, 33)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(TypedParameter.From(5)).InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot178FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            // The delay is read from the config registered earlier, so activating this panel also
            // loads that config if the scope does not already have it. One instance serves both
            // the concrete type and ISlot137RespinCounterPanel.
            builder.Register(c => new Slot170RespinCounterPanelComponent(new Slot178RespinCounterNameConvention(), c.Resolve<ISlot137Config>().RespinCounterUpdateDelay)).AsSelf().As<ISlot137RespinCounterPanel>().InstancePerLifetimeScope();
            builder.RegisterType<Slot170RespinSoundsComponent>().InstancePerLifetimeScope();
            // This is the only IReelsEffect registration in this module, so the free-spins
            // component's single IReelsEffect resolve returns this glow effect unless the service
            // is registered again later.
            builder.RegisterType<Slot170FrameGlowEffect>().AsSelf().As<IReelsEffect>().InstancePerLifetimeScope();
            // Constructor arguments are positional, so any change to the parameter list of
            // Slot178FreeSpinsAnimationComponent means editing this call. It is exposed as
            // FreeSpinAnimationComponent and draws on most of the shared per-scope instances
            // registered above.
            builder.Register(c => new Slot178FreeSpinsAnimationComponent(c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(), c.Resolve<IAnimMultiReelEngine>(), 
                    c.Resolve<ILandingAnimator[]>(), c.Resolve<ISlot137Config>(), c.Resolve<IRespinHelper>(), c.Resolve<ISlot137RespinCounterPanel>(), 
                    c.Resolve<Slot170RespinSoundsComponent>(), 5, 0, c.Resolve<IActivityReSpinDetector>(), c.Resolve<Slot178ReSpinStickyIconComponent>(), 
                    c.Resolve<Slot178SoundComponent>(), c.Resolve<IReelsEffect>()))
                .As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
