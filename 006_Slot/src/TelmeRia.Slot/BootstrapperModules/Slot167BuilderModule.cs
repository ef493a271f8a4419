/*
 * Registers the Slot167 game's components in an Autofac container, on top of the multi-engine
 * registrations that base.Load adds first. Slot-specific types are registered either under the
 * shared base types or interfaces they replace, or as themselves. Several entries are built by
 * hand from other resolved services, such as the big-icon pipeline, the super-stack detector and
 * the landing and scale components. Every registration uses InstancePerLifetimeScope, so
 * components resolved in the same scope share one instance of each dependency.
 */
using System.Linq;
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using Autofac.Features.Decorators;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.AsyncCommunication;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Factory;
using TelmeRia.Slot.Components.BigIcon.Processor;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot121.BigIcon;
using TelmeRia.Slot.Slot.Slot167;
using TelmeRia.Slot.Slot.Slot167.Animation;
using TelmeRia.Slot.Slot.Slot167.BigIcon;
using TelmeRia.Slot.Slot.Slot167.Events;
using TelmeRia.Slot.Slot.Slot167.Jackpot;
using TelmeRia.Slot.Slot.Slot167.Popups;
using TelmeRia.Slot.Slot.Slot167.Requestor;
using TelmeRia.Slot.Slot.Slot167.SlotSwitch;
using TelmeRia.Slot.Slot.Slot167.Spins;
using TelmeRia.Slot.Slot.Slot167.StateMachine;
using Monosyne;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Utils;
using ReelNetAPI = TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot167BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Runs when the module is registered and only adds registrations; nothing is resolved
        /// until the container is built.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations go in first, so that a later registration of the same service
            // here is the one Autofac returns for a single resolve.
            base.Load(builder);

            //BigIcons
            builder.RegisterModule<BigIconModule>();
            // The Slot167 provider answers requests for the Slot121 provider interface, so Slot121
            // big-icon code reused here gets Slot167's ids.
            builder.RegisterType<Slot167BigIconIdProvider>().As<ISlot121BigIconIdProvider>().InstancePerLifetimeScope();
            // Wraps the registered IBigIconCalculator, so the calculator resolved for the
            // processor below is the decorated one.
            builder.RegisterDecorator<Slot121LimitationBigIconCalculatorDecorator, IBigIconCalculator>();

            // Registered as its concrete type so that the composite worker below can resolve it
            // directly.
            builder
                .RegisterType<Slot167BigVideoDoneEventSenderWorker>()
                .InstancePerLifetimeScope();

            // Consumers reach this worker through the name "BigIcons". Its three workers are
            // passed in the order footer-to-busy, big icon, then video-done sender.
            builder.Register(c =>
                    new CompositeSequenceWorker(c.Resolve<FooterToBusySpinWorker>(), c.Resolve<BigIconWorker>(), c.Resolve<Slot167BigVideoDoneEventSenderWorker>()))
                .Named<IWorker>("BigIcons")
                .InstancePerLifetimeScope();

            // Both controllers are registered as themselves because the processor below resolves
            // them by concrete type.
            builder.RegisterType<Slot167BigIconController>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalBigIconController>().InstancePerLifetimeScope();
            // The processor gets the decorated calculator and a two-element controller array, the
            // Slot167 controller first and the additional controller second.
            builder.Register(c => new BigIconParallelProcessor(c.Resolve<IBigIconCalculator>(),
                    new IBigIconController[] {c.Resolve<Slot167BigIconController>(), c.Resolve<AdditionalBigIconController>()}))
                .As<IBigIconProcessor>().InstancePerLifetimeScope();

            // TypedParameter.From(0) fills the factory's constructor parameter of type int with 0.
            builder.RegisterType<Slot167BigIconControlFactory>().As<IBigIconControlFactory>().InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(0));

            // Both sizes are built the same way, as ReelCount by LineCount; with 5 reels and 3
            // lines each is Size(5, 3). The last argument lists the IconIndex of every wild icon.
            // All four IGraphicsSlotParams resolves inside one scope return the same instance.
            builder.Register(c => new ViewReelsSuperStackDetector(
                    new Size(c.Resolve<IGraphicsSlotParams>().ReelCount, c.Resolve<IGraphicsSlotParams>().LineCount),
                    new Size(c.Resolve<IGraphicsSlotParams>().ReelCount, c.Resolve<IGraphicsSlotParams>().LineCount),
                    c.Resolve<IGraphicsSlotParams>().WildIcons.Select(i => i.IconIndex).ToList()))
                .As<ISuperStackProvider>().InstancePerLifetimeScope();

            //GraphicsSlot
            builder.Register(c => PostConstructionFactory.Create<Slot167SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            //spin requestor decorators don't resolvable without it
            builder
                .RegisterType<SpinRequestor>().As<ISpinRequestor<TelmeRia.Core.ReelNetAPI.SpinResponse>>()
                .InstancePerLifetimeScope();

            //asyncRequest
            builder.RegisterDecorator<SlotAsyncSpinRequestorDecorator, ISpinRequestor<TelmeRia.Core.ReelNetAPI.SpinResponse>>();
            // Autofac applies decorators in registration order. The async decorator wraps
            // SpinRequestor, and this Slot167 decorator wraps that, so callers reach the Slot167
            // decorator first.
            builder
                .RegisterDecorator<Slot167SpinRequestorDecorator, ISpinRequestor<TelmeRia.Core.ReelNetAPI.SpinResponse>>();

            // Anything that resolves DefaultIconModelComponent here receives the multi-engine
            // subclass.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            // The Slot167 enumerator is handed out wherever the base IconEnumeratorComponent is
            // requested.
            builder
                .RegisterType<Slot167IconEnumeratorComponent>().As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            // The Slot167 reel engine becomes the scope's ReelEngineComponentBase.
            builder.RegisterType<Slot167ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // Requests for the core provider factory get the Slot167 factory.
            builder.RegisterType<Slot167ResponseProviderFactory>().As<TelmeRia.Core.ReelNetAPI.IProviderFactory>().InstancePerLifetimeScope();
            // One DefaultEngineHelper instance per scope serves both its own type and
            // IEngineHelper, so both kinds of lookup share its state.
            builder
                .RegisterType<DefaultEngineHelper>()
                .AsSelf()
                .As<IEngineHelper>()
                .InstancePerLifetimeScope();

            //MultiEngine
            builder.Register(c => new MultiEngineStickyIconComponent(new int[1])).InstancePerLifetimeScope();

            //jackpot
            builder.RegisterType<Slot167JackpotHelper>().As<IMultiIconsJackpotHelper>().InstancePerLifetimeScope();
            // Registered as its own type only, so it must be resolved as Slot167JackpotComponent.
            builder.RegisterType<Slot167JackpotComponent>().InstancePerLifetimeScope();

            //spins count
            builder.RegisterType<Slot167FeaturedSpinStateHolder>().InstancePerLifetimeScope();

            // The two subscribe components are registered separately and resolved by their own
            // types.
            builder.RegisterType<Slot167SubscribeMakeRequestComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot167SubscribeStopComponent>().InstancePerLifetimeScope();

            // One details holder per scope, so every component in the scope that takes it sees the
            // same instance.
            builder.RegisterType<Slot167SpinResponseDetailsHolder>().InstancePerLifetimeScope();

            // The integer constructor parameter of this component is fixed at 20.
            builder.RegisterType<DeinitializeIconsVideoComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From(20));

            // Built by hand because its constructor also takes the string "reels_spin_0" next to
            // the generic state machine and the state listener.
            builder.Register(c => new Slot167AlternativeFreeSpinsBgSoundComponent(c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>>(),
                c.Resolve<SlotStateListenerComponent>(), "reels_spin_0")).InstancePerLifetimeScope();

            // Takes the event aggregator and three fixed strings, passed in the order "reel_bg_0",
            // "default", "fs".
            builder
                .Register(c => new Slot167CustomFreeSpinsBgComponent(c.Resolve<IEventAggregator>(), "reel_bg_0", "default", "fs"))
                .InstancePerLifetimeScope();

            // Registered as its own type.
            builder.RegisterType<Slot167ScatterSlotSwitcherComponent>().InstancePerLifetimeScope();


            // Registered as its own type; nothing in this module decides when it is resolved.
            builder.RegisterType<Slot167JackpotTooltipComponent>().InstancePerLifetimeScope();
            // Registered as its own type.
            builder.RegisterType<Slot167FeatureSpinPopupComponent>().InstancePerLifetimeScope();

            // The next three Slot167 animation and popup components are registered as their own
            // types.
            builder.RegisterType<Slot167AnimationProviderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot167FloatingTextPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot167PopcornAnimationComponent>().InstancePerLifetimeScope();
            // Replaces the base PopupEventSenderComponent for anything that asks for that type.
            builder.RegisterType<Slot167PopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();

            // The Slot167 footer is returned wherever FooterComponent is resolved.
            builder.RegisterType<Slot167FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // The icon id array is the scatter ids followed by the values of the substitution map.
            // For example, ids {a} and values {b, c} give {a, b, c}.
            builder.Register(c => new LandedIconComponent(Slot167Constants.ScatterIconIds.Concat(Slot167Constants.ScatterSubstitutionIcons.Values.ToArray()).ToArray(), "anim",
                "anticipation")).InstancePerLifetimeScope();
            // Registered after LandedIconComponent but resolved as its own type.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Gets the device screen with the fixed vectors (0, 28) and Vector2D.One.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(0, 28), Vector2D.One)).InstancePerLifetimeScope();
      
            //animations
            builder.RegisterType<Slot167RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            // Scatter and free-spin animations are swapped for Slot167 subclasses, in the same way
            // as the regular spin animation above.
            builder.RegisterType<Slot167ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot167FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // The total-win animation keeps the shared implementation and is registered under its
            // own type.
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
