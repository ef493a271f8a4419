/*
 * Registers the container services for sub-game 215 on top of the multi-engine base module, mostly
 * reusing components from sub-games 196, 211, 155 and 203, with a 215 bonus animation and bonus
 * landing animator. Config is loaded as Slot196Config for whatever id ICurrentSlotIdStorage holds
 * at resolve time. Base services such as the footer, icon model, reel engine, start bonus and
 * spin, bonus, scatter and free-spin animations are replaced by registering derived types after
 * base.Load. Every registration here is per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot155.Animations;
using TelmeRia.Slot.Slot.Slot196;
using TelmeRia.Slot.Slot.Slot196.Animations;
using TelmeRia.Slot.Slot.Slot196.FastCash;
using TelmeRia.Slot.Slot.Slot196.RandomWild;
using TelmeRia.Slot.Slot.Slot203.Landing;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.Slot.Slot215.Animations;
using TelmeRia.Slot.Slot.Slot215.Landing;
using TelmeRia.Slot.SlotCommon.Slot196;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Slot;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
public class Slot215BuilderModule : MultiEngineComponentsBuilderModule
{
    protected override void Load(ContainerBuilder builder)
    {
        base.Load(builder);
        
        // The id is read from ICurrentSlotIdStorage when the config is first resolved in a scope,
        // so the storage must already hold the right id by then.
        builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot196Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
               .InstancePerLifetimeScope();

        builder.Register(c => PostConstructionFactory.Create(() => new Slot196SlotParams())).As<IGraphicsSlotParams>()
               .InstancePerLifetimeScope();

        builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>()
               .InstancePerLifetimeScope();

        builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
               .As<DefaultIconModelComponent>()
               .InstancePerLifetimeScope();

        // Registered under ReelEngineComponentBase after base.Load, so a single resolve of that
        // base type returns this instance.
        builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>()
               .InstancePerLifetimeScope();

        builder.Register(c => new MultiEngineDefaultReelEngineComponent(0))
               .InstancePerLifetimeScope();
        
        // Replaces the StartBonusComponent service with the progressive state-machine variant,
        // built by hand to pass the resolved IGameService along with a literal true.
        builder.Register(c => new ProgressiveStateMachineStartBonusComponent(c.Resolve<IGameService>(), true)).As<StartBonusComponent>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot196RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
        
        builder.RegisterType<Slot215BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
        builder.RegisterType<Slot211ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
        builder.RegisterType<Slot211FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

        // Takes the 196 anticipation icon set; the strings anim and anticipation are passed as
        // given.
        builder.Register(c => new LandedIconComponent(Slot196Constants.AnticipationIcons, "anim", new[] { "anticipation" }))
               .InstancePerLifetimeScope();

        // Landing Animator
        builder.Register(c => new BaseLandingAnimationComponent<Slot203ScatterLandingAnimator>(new[] { 0 }, false, new[] { 0 }))
               .As<ILandingAnimator>()
               .InstancePerLifetimeScope();

        // A second ILandingAnimator registration; both stay available when the interface is
        // resolved as a collection, and they differ only in animator type and the last array
        // argument.
        builder.Register(c => new BaseLandingAnimationComponent<Slot215BonusLandingAnimator>(new[] { 0 }, false, new[] { 1 }))
               .As<ILandingAnimator>()
               .InstancePerLifetimeScope();

        builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

        builder.RegisterType<TotalWinAnimationComponent>()
               .InstancePerLifetimeScope();

        builder.RegisterType<Slot196FastCashReelComponent>()
               .InstancePerLifetimeScope();

        builder.RegisterType<Slot196RandomWildComponent>()
               .InstancePerLifetimeScope();

        builder.RegisterType<Slot196JackpotComponent>()
               .InstancePerLifetimeScope();

        // Registered after the RegisterType above for the same type, so a single resolve of
        // Slot196JackpotComponent uses this factory with the progressive ids, the config and the
        // game state machine.
        builder.Register(c => new Slot196JackpotComponent(Slot196Constants.JackpotProgressiveIds, c.Resolve<Slot196Config>(), c.Resolve<IGameStateMachine<SpinResponse>>()))
               .InstancePerLifetimeScope();

        builder.RegisterType<AdditionalFreeSpinsBgComponent>()
               .InstancePerLifetimeScope();
        
        // The two sound names are passed as literal strings next to the resolved
        // SlotStateListenerComponent.
        builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin"))
               .InstancePerLifetimeScope();

        builder.RegisterType<Slot155JackpotTooltipComponent>()
               .InstancePerLifetimeScope();
        
        builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();
        
        builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
    }
}
}
