/*
 * Registers slot 137's Autofac services on top of MultiEngineComponentsBuilderModule: free-spin
 * popup modules, respin state-machine behaviors and adapter, a config loaded under the current
 * slot id, reel engines, landing and spin animations, sticky and cash icons, jackpot, footer and
 * sounds. Base registrations run first, so a service registered again here wins single resolves,
 * while array resolves such as ILandingAnimator[] collect every registration. All but the jackpot
 * popup controller live once per lifetime scope and are shared within it. Some literals recur: 4
 * across the engine, requestor, state-machine and animation components, 26 in two places, and the
 * moon-then-jackpot sticky id list in three.
 */
using Autofac;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.IconEnumerator;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot137.ReelsEngine;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot253.Icons;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using IGenericGameStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot137BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that, for single resolves, the registrations below replace any base
            // registration of the same service.
            base.Load(builder);

            // Each popup module's own Load adds its registrations to this same builder.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();

            // Every IStateMachineBehavior registration is kept, so a consumer resolving the
            // collection gets each of these behaviors, in registration order.
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // IGameStateMachine here is the alias for the GameStateMachine namespace's interface,
            // not the GenericStateMachine one that IGenericGameStateMachine names; one adapter
            // instance per scope answers both services.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<IGameStateMachine, IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // Registered as itself only, so it is resolved by its concrete type.
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            // With no lifetime call this is instance-per-dependency: each resolve builds a new
            // controller, and ExternallyOwned leaves its disposal to whoever resolved it rather
            // than to the scope.
            builder.RegisterType<InnerJackpotPopupController<InnerJackpotPopupWithSkipV3>>().ExternallyOwned();

            // The screen comes from the scope; the two vectors are fixed constants passed straight
            // to the constructor.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1, 1.12f))).InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot137SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The slot id is read from ICurrentSlotIdStorage when the config is first resolved in
            // a scope, and that one loaded object serves its concrete type and all three
            // interfaces.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot137Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).AsSelf()
                .As<ISlot137Config, IJackpotConfig, ISlotSwitcherConfig>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();

            // The literal 4 here is the same one passed to the spin requestor, game-state-machine
            // component, free-spins animation, AnimMultiReelEngineComponent and default reel
            // engine below.
            builder.Register(c => new Slot137ReelEngineComponent(4))
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            // TypedParameter supplies 4 to the constructor's int parameter; every other
            // constructor argument is autowired from the scope.
            builder.RegisterType<MultiEngineSpinRequestor>()
                .As<ISpinRequestor<SpinResponse>>()
                .WithParameter(TypedParameter.From(4))
                .InstancePerLifetimeScope();

            // IGameStateMachine resolves to the respins adapter registered above, since that
            // registration comes after the base module's.
            builder.Register(c =>
                    new MultiEngineGameStateMachineComponent(c.Resolve<IGameStateMachine>(), 4))
                .As<BaseGameLogicComponent>().InstancePerLifetimeScope();

            builder.RegisterType<RespinsAutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<Slot137FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // For single resolves this is replaced by the Slot137IconEnumeratorComponent
            // registration below, which is also registered as IconEnumeratorComponent; an
            // enumerable resolve would return both.
            builder.RegisterType<Slot253MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137RespinHelper>().As<IRespinHelper>().InstancePerLifetimeScope();

            // 26 is the same literal the response reels modifier below receives.
            builder.Register(c => new Slot137IconEnumeratorComponent(c.Resolve<IRespinHelper>(), 26))
                .As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            // The sticky id list is moon ids followed by jackpot ids, built anew each time this
            // lambda runs; the second modifier handed to the factory is a NullResponseModifier.
            builder.Register(c => new Game137NetApiProviderFactory(new Slot137ResponseReelsModifier(Slot137Constants.MoonStickyIconsIds.Concat(Slot137Constants.JackpotStickyIconsIds).ToList(), 26), new NullResponseModifier()))
                .As<IProviderFactory>().InstancePerLifetimeScope();

            // Icon 1 is also the last argument of the parametric landing animation below.
            builder.Register(c => new LandedIconComponent(new List<int> { 1 }, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // The argument order is the one Slot190BuilderModule uses, where the positions take
            // the regular engine index, the least key of ScatterCountToFreeSpins, a five-entry
            // array and the scatter icons; here the five-entry array has 0 on its two outer
            // entries.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { 0 }, false, 3, new[] { 0, 1, 1, 1, 0 }, new[] { 1 }))
                .As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            // ILandingAnimator[] gathers every ILandingAnimator registration in the container; the
            // engine is the AnimMultiReelEngineComponent registered further down, which is why
            // that one is also registered AsSelf.
            builder.Register(c => new Slot137RegularSpinAnimationComponent(c.Resolve<AnimMultiReelEngineComponent>(),
                    c.Resolve<ILandingAnimator[]>()))
                .As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            // The config, respin helper, counter panel and sounds component resolved here are the
            // same per-scope instances the other registrations in this module hand out.
            builder.Register(c => new Slot137FreeSpinsAnimationComponent(c.Resolve<IGenericGameStateMachine>(), 
                    c.Resolve<AnimMultiReelEngineComponent>(),
                    c.Resolve<ILandingAnimator[]>(), c.Resolve<ISlot137Config>(),
                    c.Resolve<IRespinHelper>(), c.Resolve<ISlot137RespinCounterPanel>(),
                    c.Resolve<Slot137RespinSoundsComponent>(), 4))
                .As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            
            builder.Register(c => new Slot137ScatterAnimationComponent(c.Resolve<AnimMultiReelEngineComponent>(),
                    c.Resolve<ILandingAnimator[]>()))
                .As<ScatterAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            // RespinCounterUpdateDelay is read once, when the panel is built; one instance answers
            // both the concrete type and ISlot137RespinCounterPanel.
            builder.Register(c => new Slot137RespinCounterPanelComponent(new Slot137RespinCounterNameConvention(), c.Resolve<ISlot137Config>().RespinCounterUpdateDelay))
                .As<Slot137RespinCounterPanelComponent, ISlot137RespinCounterPanel>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137JackpotComponent>().InstancePerLifetimeScope();
            // IDenominationHelper resolves to the Slot137DenominationHelper registered below.
            builder.Register(c => new Slot137JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>(), c.Resolve<IDenominationHelper>()))
                .InstancePerLifetimeScope();
            // One registration for two services, so the interface and the concrete type, which the
            // free-spins animation resolves, give the same instance.
            builder.RegisterType<Slot137RespinSoundsComponent>().As<ISlot137RespinSoundsProvider>().AsSelf().InstancePerLifetimeScope();
            // A separate registration from the IRespinHelper one above, so within one scope
            // resolving Slot137RespinHelper and resolving IRespinHelper give two distinct
            // instances.
            builder.RegisterType<Slot137RespinHelper>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137DenominationHelper>().As<IDenominationHelper>().InstancePerLifetimeScope();

            // One registration for both services, so IAnimMultiReelEngine consumers and the
            // animation components above share one engine per scope.
            builder.Register(c => new AnimMultiReelEngineComponent(4)).As<IAnimMultiReelEngine>().AsSelf().InstancePerLifetimeScope();

            builder.Register(c => new AfterStopDelayComponent(c.Resolve<ILandingAnimator[]>()))
                .InstancePerLifetimeScope();

            // The first list is empty; the second argument is the moon-then-jackpot sticky ids as
            // an array.
            builder.Register(c => new Slot137StickyIconsDrawOrderComponent(new List<int>(), Slot137Constants.MoonStickyIconsIds.Concat(Slot137Constants.JackpotStickyIconsIds).ToArray()))
                .InstancePerLifetimeScope();

            // Takes the same sticky id list plus the literals 42, 43, 0 and the array {0, 4},
            // which the cash component below also receives.
            builder.Register(c => new Slot137StickyIconComponent(Slot137Constants.MoonStickyIconsIds.Concat(Slot137Constants.JackpotStickyIconsIds).ToList(), 42, 43, 0, new[]{0, 4}))
                .InstancePerLifetimeScope();

            // Only the moon sticky ids are passed here, not the jackpot ones.
            builder.Register(c => new Slot137IconsCashComponent(new Slot137IconsValueProvider(), Slot137Constants.MoonStickyIconsIds, new[] { 0, 4 })).InstancePerLifetimeScope();
            builder.RegisterType<Slot137FreeSpinBackgroundComponent>().InstancePerLifetimeScope();

            // 4 again reaches the constructor's int parameter by type; the component is registered
            // as itself only.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .WithParameter(TypedParameter.From(4))
                .InstancePerLifetimeScope();
        }
    }
}
