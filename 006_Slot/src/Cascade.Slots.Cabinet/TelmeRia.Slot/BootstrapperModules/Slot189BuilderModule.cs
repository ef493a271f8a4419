/*
 * Registers this machine's Autofac components on top of the multi-engine base module. The
 * registrations cover respin state machine behaviors, an adapter serving both state machine
 * interfaces, and a config loaded per lifetime scope. They also cover landing, animation, footer,
 * icon, jackpot, progressive and sound components. Most factory lambdas resolve Slot189Config and
 * pass its scatter, pearl, sticky or progressive ids into the component they build, so the config
 * drives what those components receive. The virtual MachineId decides which config is loaded.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot180;
using TelmeRia.Slot.Slot.Slot189;
using TelmeRia.Slot.Slot.Slot189.Progressive;
using TelmeRia.Slot.Slot.Slot189.ScatterGame;
using TelmeRia.Slot.SlotCommon.Slot189;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot189BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Because this is virtual, a derived module can load a different custom config while
        /// reusing every registration below.
        /// </summary>
        protected virtual int MachineId => 189;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that the registrations below win single resolves of any service the
            // base also registers.
            base.Load(builder);

            // All three behaviors share one service, so a collection resolve returns them in this
            // order.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder
                .RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            // The config is exposed only as its concrete type. Every lambda below that resolves it
            // gets the same per-scope instance.
            builder
                .Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot189Config>(MachineId))
                .As<Slot189Config>()
                .InstancePerLifetimeScope();
            
            builder
                .Register(c => PostConstructionFactory.Create(() => new Slot189SlotParams(c.Resolve<Slot189Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            
            
            builder.Register(c =>
                {
                    var config = c.Resolve<Slot189Config>();
                    // The scatter id comes first and the pearls are appended after it, without
                    // removing duplicates. For example, scatter 5 and pearls {10, 11} give {5, 10,
                    // 11}.
                    var stickies = new List<int> { config.Regular.ScatterIconId };
                    stickies.AddRange(config.Respins.Pearls);
                    return new LandedIconComponent(stickies, "anim", new [] { "anticipation" });
                })
                .InstancePerLifetimeScope();

            // This is the first of two ILandingAnimator registrations, and it gets its ids from
            // WhitePearlStickyIconsIds. A collection resolve returns both animators, while a
            // single resolve returns only the later one.
            builder.Register(c =>
                {
                    var config = c.Resolve<Slot189Config>();
                    return new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
                        new List<int> {0},
                        false,
                        config.Respins.WhitePearlStickyIconsIds
                    );
                })
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Same shape as the previous animator, but it watches only the scatter id.
            builder
                .Register(c =>
                {
                    var config = c.Resolve<Slot189Config>();
                    return new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
                        new List<int> { 0 },
                        false,
                        new [] { config.Regular.ScatterIconId });
                })
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Registered after both landing animators so that the composite sits alongside them in
            // the same module.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            
            builder.Register(c => PostConstructionFactory.Create(() => new Slot189SlotParams(c.Resolve<Slot189Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot137FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            
            // Replaces the LineRendererComponent service with the multi-engine single-holder
            // renderer.
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot189IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            // Network request provider
            builder.RegisterType<TelmeRia.Slot.Slot.Slot119.Game119NetAPIProviderFactory>().As<TelmeRia.Core.ReelNetAPI.IProviderFactory>().InstancePerLifetimeScope();
            
            // TypedParameter.From(0) matches the constructor parameter by its int type, not by
            // name, and supplies 0. This is the same 0 that is passed to the other components in
            // this module.
            var regularSpinRegistration = builder.RegisterType<Slot189RegularSpinAnimationComponent>();
            regularSpinRegistration.WithParameter(TypedParameter.From(0))
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Uses the same typed 0 parameter pattern as the regular spin animation.
            var scatterAnimationRegistration = builder.RegisterType<Slot189ScatterAnimationComponent>();
            scatterAnimationRegistration.WithParameter(TypedParameter.From(0))
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            // Again fills the int constructor parameter with 0.
            var bonusAnimationRegistration = builder.RegisterType<Slot189BonusAnimationComponent>();
            bonusAnimationRegistration.WithParameter(TypedParameter.From(0))
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();
            
            // Exposed only as SpinGameLogicComponentListener, so it is reached through that
            // service.
            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<Slot189ProgressiveComponent>().InstancePerLifetimeScope();
            
            // The config is passed whole, together with the same single-element {0} array used
            // elsewhere here.
            builder.Register(c => new Slot189StickyIconComponent(c.Resolve<Slot189Config>(), new int[]{0}))
                .InstancePerLifetimeScope();

            // Registered as FreeSpinAnimationComponent with the int parameter set to 0.
            var freeSpinsAnimationRegistration = builder.RegisterType<Slot189FreeSpinsAnimationComponent>();
            freeSpinsAnimationRegistration
                .WithParameter(TypedParameter.From(0))
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot189FreeSpinsSelectorComponent>().InstancePerLifetimeScope();
            
            builder.Register(c =>
            {
                var config = c.Resolve<Slot189Config>();
                // Only the scatter id is passed to the draw-order component.
                return new MultiEngineIconsDrawOrderComponent(new List<int>{config.Regular.ScatterIconId});
            }).InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c =>
            {
                var config = c.Resolve<Slot189Config>();
                // A new value provider is created for each component instance, and the pearl ids
                // from the config are passed in.
                return new Slot137IconsCashComponent(new Slot137IconsValueProvider(), config.Respins.Pearls, new int[] { 0 });
            }).InstancePerLifetimeScope();
            
            builder.Register(c =>
            {
                var config = c.Resolve<Slot189Config>();
                // The progressive jackpot ids and the full config come from the same per-scope
                // config instance.
                return new Slot189JackpotComponent(
                    config.Progressive.JackpotProgressiveIds,
                    config,
                    c.Resolve<IGameStateMachine<SpinResponse>>()
                );
            }).InstancePerLifetimeScope();
            
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot180WelcomeSoundComponent>().InstancePerLifetimeScope();
        }
    }
}
