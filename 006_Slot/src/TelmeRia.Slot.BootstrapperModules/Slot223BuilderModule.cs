/*
 * Registers the services for machine 223 on top of the multi-engine base module. These cover a
 * state machine behavior, slot parameters and a config loaded for id 223, plus footer, reel
 * engine, icon model, sound, jackpot, landing and animation components. Each registration is per
 * lifetime scope, so components resolved within one scope share one instance. base.Load runs
 * first, so any service also registered by the base resolves here to this module's registration,
 * because Autofac returns the last registration for a single resolve. Named parameters bind values
 * to constructor parameter names, so renaming those parameters breaks resolution.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using System.Collections.Generic;
    using Autofac;
    using Footer;
    using SlotCommon;
    using SlotCommon.Slot223;
    using Slot.Slot211;
    using Slot.Slot203;
    using Components;
    using Components.LandingAnimator;
    using Shared;
    using Shared.Slot.MultiEngine;
    using Shared.Slot.MultiEngine.IconModel;
    using MultiEngine;
    using Slot.Slot223;
    using Slot.Slot223.Animations;
    using Slot.Slot223.Progressive;
    using Slot.Slot223.ScatterGame;
    using Slot.Slot223.StateMachine;

    public class Slot223BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot223StateMachineBehavior<Core.ReelNetAPI.SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            // The slot parameters reuse the Slot211 parameter class. They are built through
            // PostConstructionFactory.Create inside a lambda rather than registered by type, so
            // the container does not construct them itself.
            builder.Register(c => Factory.PostConstructionFactory.Create(() => new Slot211SlotParams()))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // The config id is the literal 223 here rather than a value taken from an overridable
            // property.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot223Config>(223))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot223FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();

            // TypedParameter.From(true) fills the constructor's bool parameter by type. This
            // engine is exposed only as ReelEngineComponentBase, while the default engine above is
            // resolvable only by its own type.
            builder.RegisterType<MultiEngineReelEngineComponent>()
                .WithParameter(TypedParameter.From(true))
                .As<Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AlternativeAutoSpinsSoundComponent>()
                .WithParameter(new NamedParameter("freeSpinSoundName", "free_spins_fs"))
                .WithParameter(new NamedParameter("autoSpinSoundName", "reels_spin"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot203JackpotTooltipComponent>()
                .WithParameter(new NamedParameter("buttonName", "btn_jackpot"))
                .WithParameter(new NamedParameter("tooltipName", "tooltip"))
                .WithParameter(new NamedParameter("isShowOnStart", false))
                .InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>()
                .WithParameter(new NamedParameter("animName", "start"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot223JackpotComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223ProgressiveComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223FreeSpinsSelectorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223StickyIconComponent>().InstancePerLifetimeScope();

            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Built by a lambda because every argument is a literal: a one-element list holding 1,
            // the animation name "anim" and a single-name array.
            builder.Register(c => new LandedIconComponent(new List<int> { 1 }, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();

            // The only ILandingAnimator registered in this module. Its arguments are positional,
            // so their order must follow the constructor of
            // ParametricSingleLandingAnimationComponent.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    false,
                    3,
                    new[] { 0, 1, 1, 1, 0 }, new[] { 1 }
                ))
                .As<ILandingAnimator>().InstancePerLifetimeScope();

            // This and the next three registrations replace the shared regular spin, scatter, free
            // spin and bonus animation services with machine 223 versions through their base
            // types.
            builder.RegisterType<Slot223RegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223ScatterAnimationComponent>()
                .As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223FreeSpinsAnimationComponent>()
                 .As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot223BonusAnimationComponent>()
                .As<Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<Components.SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Exposed only as StartBonusComponent, with isClearScreen set to true by name.
            builder.RegisterType<ProgressiveStateMachineStartBonusComponent>()
                .WithParameter(new NamedParameter("isClearScreen", true))
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot223PopupEventSenderComponent>().As<Shared.Slot.SlotEventSenders.PopupEventSenderComponent>().InstancePerLifetimeScope();

            // The icons list, passed by name, holds only 1.
            builder.RegisterType<MultiEngineIconsDrawOrderComponent>()
                .WithParameter(
                    new NamedParameter(
                        "icons",
                        new List<int> { 1 }))
                .InstancePerLifetimeScope();
        }
    }
}
