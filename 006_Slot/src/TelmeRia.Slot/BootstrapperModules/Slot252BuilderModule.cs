/*
 * Registers with Autofac, after the base module, the services of a slot scope built around
 * Slot252Config, loaded for the current slot id. A fake reels provider feeds the slot params,
 * followed by engine, icon enumerator, footer, sound and landing components. Three helpers then
 * add the state machine behaviors with their adapter, the respin counter, the sticky and cash
 * icons, the popups and respin animation, and a jackpot component that takes that respin animation
 * controller. Every registration is one instance per lifetime scope, so these collaborators share
 * instances within a scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot204.Jackpot;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot242.Popups;
using TelmeRia.Slot.Slot.Slot252;
using TelmeRia.Slot.Slot.Slot252.DataProviders.Engine;
using TelmeRia.Slot.Slot.Slot252.DataProviders.FakeReels;
using TelmeRia.Slot.Slot.Slot252.DataProviders.Mappings;
using TelmeRia.Slot.Slot.Slot252.Footer;
using TelmeRia.Slot.Slot.Slot252.GameStateMachine;
using TelmeRia.Slot.Slot.Slot252.IconEnumerator;
using TelmeRia.Slot.Slot.Slot252.Jackpot;
using TelmeRia.Slot.Slot.Slot252.Popups;
using TelmeRia.Slot.Slot.Slot252.RespinAnimation;
using TelmeRia.Slot.Slot.Slot252.StickyIcons;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using IGenericGameStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 252 (and the slots built on its builder): its config, slot params and engines, the respins
    /// state machine of slot 137's family with 252's transitions, and what the components its builder adds take.
    /// </summary>
    public class Slot252BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // One Slot252Config instance per scope serves as itself and as IJackpotConfig. The
            // jackpot helper passes this same instance in explicitly.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot252Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<IJackpotConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot252FakeReelsDataProvider>().As<ISlot252FakeReelsDataProvider>().InstancePerLifetimeScope();

            // Config and fake reels are resolved inside the registration delegate and captured, so
            // the lambda handed to PostConstructionFactory uses only these two values and not the
            // context.
            builder.Register(c =>
                {
                    var slotConfig = c.Resolve<Slot252Config>();
                    var fakeReels = c.Resolve<ISlot252FakeReelsDataProvider>();
                    return PostConstructionFactory.Create(() => new Slot252SlotParams(slotConfig, fakeReels));
                })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Registered by type, so Autofac picks the constructor and fills its parameters from
            // the scope.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252EngineDataProvider>().As<ISlot252EngineDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // The footer is the same 137 footer closed over Slot242Footer that 242's module uses.
            // Only the event sender and the total win animation are 252's own.
            builder.RegisterType<Slot137FooterComponent<Slot242Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot252ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            RegisterStateMachine(builder);
            RegisterRespins(builder);
            RegisterJackpot(builder);

            // The jackpot tooltip is slot 204's, given the scope's ITouchAreaProvider.
            builder.Register(c => new Slot204JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Landed icons are the regular scatter and giant scatter ids, with "anim" and an
            // "anticipation" array. The landing animation below covers only the first of the two.
            builder.Register(c => new LandedIconComponent(
                    new List<int> { c.Resolve<Slot252Config>().Regular.ScatterIconId, c.Resolve<Slot252Config>().Regular.GiantScatterIconId },
                    "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // the scatter's landing on the regular reels, as 211's module lands its free spins scatter
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
                    new[] { c.Resolve<Slot252Config>().Regular.RegularEngineIndex },
                    false,
                    c.Resolve<Slot252Config>().Regular.ScatterIconId))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Six behaviors go in under IStateMachineBehavior, and Autofac keeps all of them. A
        /// collection resolve returns them in this order after any registered earlier, and a single
        /// resolve returns Slot252GameStateMachineBehavior.
        /// </summary>
        private static void RegisterStateMachine(ContainerBuilder builder)
        {
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252GameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope answers both interfaces.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<IGameStateMachine, IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();
        }

        private static void RegisterRespins(ContainerBuilder builder)
        {
            // This is the same counter panel as in 242's module, with the delay taken from the
            // respins section of Slot252Config. One instance backs both the class and the
            // interface.
            builder.Register(c => new Slot137RespinCounterPanelComponent(new Slot137RespinCounterNameConvention(), c.Resolve<Slot252Config>().Respins.RespinCounterUpdateDelay))
                .As<Slot137RespinCounterPanelComponent, ISlot137RespinCounterPanel>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot252StickyIconComponent>().InstancePerLifetimeScope();

            // Engine indexes come from the static GetStaticEngineIndexes over the Switcher config,
            // so no sticky component instance is needed. Icon ids are the respins' sticky ids, and
            // values come from a new Slot137IconsValueProvider.
            builder.Register(c => new Slot137IconsCashComponent(new Slot137IconsValueProvider(),
                    c.Resolve<Slot252Config>().Respins.StickyIconsIds,
                    Slot252StickyIconComponent.GetStaticEngineIndexes(c.Resolve<Slot252Config>().Switcher)))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot252MappingsDataProvider>().As<ISlot252MappingsDataProvider>().InstancePerLifetimeScope();
            // One popup controller instance serves both ISlot252PopupController and
            // ISlot242PopupController. Code written against 242's popup interface therefore gets
            // 252's controller in this scope.
            builder.RegisterType<Slot252PopupController>().As<ISlot252PopupController>().As<ISlot242PopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot252RespinAnimationController>().As<ISlot252RespinAnimationController>().InstancePerLifetimeScope();
        }

        private static void RegisterJackpot(ContainerBuilder builder)
        {
            // The respin animation controller passed here is the scope's single
            // ISlot252RespinAnimationController instance. The ids and the config both come from
            // the same Slot252Config instance.
            builder.Register(c => new Slot252JackpotComponent(
                    c.Resolve<Slot252Config>().JackpotProgressiveIds,
                    c.Resolve<Slot252Config>(),
                    c.Resolve<IGenericGameStateMachine>(),
                    c.Resolve<ISlot252RespinAnimationController>(),
                    c.Resolve<IResponseProvider<SpinResponse>>()))
                .InstancePerLifetimeScope();
        }
    }
}
