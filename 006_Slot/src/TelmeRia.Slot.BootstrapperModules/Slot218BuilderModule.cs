/*
 * Registers slot 218's components after the base multi-engine module. A respins adapter with three
 * respin behaviors takes the game state machine's place, and the config loads for whatever slot id
 * is current at resolve time. The icon model, icon enumerator, reel engines, line renderer and
 * footer are replaced by multi-engine or slot-specific versions. The egg features are wired from a
 * response provider and corrector, value providers, tetris and respins animators, and the
 * progressive, switcher and jackpot components. All registrations are per lifetime scope, and
 * several are registered both as themselves and as an interface, so both lookups return one
 * instance.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot191;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot218.Animations;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using TelmeRia.Slot.Slot.Slot218.IconsPriceProvider;
using TelmeRia.Slot.Slot.Slot218.Progressive;
using TelmeRia.Slot.Slot.Slot218.Respins;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The components of slot 218 (Slot218Builder adds them): its re-spins state machine (as 248's), its eggs (their
    /// values, their re-spins' field and its animator, the coloured eggs' progress), its jackpots and their tooltip; its footer is 137's (whose footer event sender its own derives from).
    /// The random sound's conditions are 245's. The nudged icon (12, as 245's) and the spinning icons' range (2 to 12, as 245's) are guesses.
    /// </summary>
    public class Slot218BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // These three behaviors join the IStateMachineBehavior collection in this order, which
            // is the order Autofac returns them in.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter per scope answers both the full GameStateMachine interface and the
            // respins state machine interface.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // The id is read from ICurrentSlotIdStorage when the config is first resolved, so
            // another slot reusing this module loads its own Slot218Config.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot218Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf().InstancePerLifetimeScope();
            // Exposed only as IGraphicsSlotParams; the factory receives a lambda that creates the
            // params.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot218SlotParams()))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // Range is the Slots.Common.Utils type, given 2 and 12. The empty cell id is the
            // response corrector's own constant, so the enumerator and the corrector use the same
            // value.
            builder.Register(c => new Slot218MultiEngineIconEnumeratorComponent(new Range(2, 12), Slot218ResponseCorrector.EmptyCellIconId, 0))
                .As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // Both reel engine variants are built with 0, and each is resolvable only by its own
            // type.
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(0)).InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineWithConfigDefaultReelEngineComponent(0)).InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
            // Slot 137's footer answers for FooterComponent and slot 218's sender for
            // FooterEventSenderComponent.
            builder.RegisterType<Slot.Slot137.Footer.Slot137FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            // The collection initializer appends 1 after copying all egg ids, so the list holds
            // the eggs followed by icon 1. The sticky draw order below is built the same way.
            builder.Register(c => new LandedIconComponent(new List<int>(Slot218Constants.AllEggsIconIds) { 1 }, "anim", "anticipation"))
                .InstancePerLifetimeScope();
            // This animator for icon 1 and the eggs animator after it are both ILandingAnimator. A
            // collection resolve yields both in this order, while a single resolve gets the later
            // eggs animator.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, 1))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new BaseLandingAnimationComponent<Slot218EggsConditionalLandingAnimator>(new[] { 0 }, false,
                    Slot218Constants.AllEggsIconIds))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218MultiEngineRespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsBackgroundChangeOnEnteringComponent>().InstancePerLifetimeScope();
            builder.Register(c => new CustomBackgroundComponent("bg_top", "bg_0", "bg_1", "bg_2")).InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(new List<int>(Slot218Constants.AllEggsIconIds) { 1 }))
                .InstancePerLifetimeScope();
            // The nudging component receives the scope's icon operations, the null actions helper
            // and a list holding 12.
            builder.RegisterType<Slot124IconOperationsComponent>().As<IIconOperationsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NullSlotActionsHelper>().As<ISlotActionsHelper>().InstancePerLifetimeScope();
            builder.Register(c => new Slot124OrdinaryNudgingComponent(c.Resolve<IIconOperationsComponent>(), c.Resolve<ISlotActionsHelper>(),
                new List<int> { 12 })).InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();
            // Slot 245's registrar becomes this scope's IConditionRegistrar, used alongside the
            // conditional random sound component above.
            builder.RegisterType<Slot.Slot245.Slot245ConditionRegistrar>().As<TelmeRia.Core.Conditions.IConditionRegistrar>().InstancePerLifetimeScope();

            // Registering both AsSelf and the interface means the class and its interface share
            // one instance per scope. The value provider and the three animators below follow the
            // same pattern.
            builder.RegisterType<Slot218ResponseProvider>().AsSelf().As<ISlot218ResponseProvider>().InstancePerLifetimeScope();
            // The corrector is resolvable only by its own type.
            builder.RegisterType<Slot218ResponseCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218IconsValueProvider>().AsSelf().As<IIconsValueProvider>().InstancePerLifetimeScope();
            builder.RegisterType<IconsValueControllerFactory>().As<IIconsValueControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218ReelIconsValueComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218TetrisAnimator>().AsSelf().As<ITetrisAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218Tetris>().As<ITetris>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218RespinsAnimator>().AsSelf().As<IRespinsAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218RespinWinLinesPlayer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218ProgressiveAnimator>().AsSelf().As<ISlot218ProgressiveAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218ProgressiveComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218Switcher>().InstancePerLifetimeScope();
            // The jackpots component and its tooltip are resolvable only by their own types.
            builder.RegisterType<Slot218JackpotsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218JackpotTooltipComponent>().InstancePerLifetimeScope();
        }
    }
}
