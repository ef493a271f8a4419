/*
 * Builds the Autofac container setup for this slot on top of everything the Slot286 module
 * registers. The base registrations run first, and the ones here are added after them, so wherever
 * both register the same service, this module's registration becomes the default. Slot363Config is
 * loaded once per lifetime scope for the current slot id. Its sections are then exposed as
 * separate services for other components to depend on. Named workers and progress steps registered
 * here are also combined into composite workers and a layered progress pipeline.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot286;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot237;
using TelmeRia.Slot.Slot.Slot363;
using TelmeRia.Slot.Slot.Slot363.AnimationComponents;
using TelmeRia.Slot.Slot.Slot363.Components;
using TelmeRia.Slot.Slot.Slot363.FreeSpins;
using TelmeRia.Slot.Slot.Slot363.Icons;
using TelmeRia.Slot.Slot.Slot363.Jackpot;
using TelmeRia.Slot.Slot.Slot363.Progress;
using TelmeRia.Slot.Slot.Slot363.Progression;
using TelmeRia.Slot.Slot.Slot363.Sounds;
using TelmeRia.Slot.Slot.Slot363.Switcher;
using TelmeRia.Slot.Slot.Slot363.Workers;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot363.Footer;
using TelmeRia.Slot.Slot.Slot363.Providers;
using System.Collections.Generic;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Inherits the Slot286 module, so each registration it makes stays in place unless a later one
    /// here overrides it.
    /// </summary>
    public class Slot363BuilderModule : Slot286BuilderModule
    {
        /// <summary>
        /// Autofac calls this when the module is registered. Registration order matters here
        /// because Autofac resolves the last registration of a service by default.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Must run before the registrations below, or the base module's registrations would
            // override these ones rather than the other way round.
            base.Load(builder);

            // Adds the jackpot module's registrations after the base ones and before the rest of
            // this method.
            builder.RegisterModule<Slot363JackpotModule>();

            // Controllers/Popups
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            // Reads the custom config using the current slot id. Because it is per lifetime scope,
            // each scope loads it once, and every section registration below reads from that one
            // instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot363Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // Builds the slot params from the condition provider, the two Slot286 configs and this
            // slot's config. All of them are resolved from the same scope the params live in.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot363SlotParams(
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<Slot286SwitcherConfig>(),
                    c.Resolve<Slot286NudgingConfig>(),
                    c.Resolve<Slot363Config>()))
                )
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot363ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            // Registered without As, so it can be resolved only by the Switcher section's own
            // type.
            builder.Register(c => c.Resolve<Slot363Config>().Switcher)
                .InstancePerLifetimeScope();
            // Registered both as the Slot237 chest interface and as its own type, so both resolve
            // to the same per-scope object.
            builder.Register(c => c.Resolve<Slot363Config>().Chest)
                .As<ISlot237ChestConfig>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot363Config>().CashIcons)
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot363Config>().Extra)
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot363Config>().JackpotProgression)
                .AsSelf()
                .InstancePerLifetimeScope();

            // The TypedParameter supplies 3 to the accumulator's int constructor parameter. Both
            // service types share one instance per scope.
            builder.RegisterType<Slot286ProgressAccumulator>()
                .WithParameter(new TypedParameter(typeof(int), 3))
                .AsSelf()
                .As<ISlot237ProgressAccumulatorProgressData>()
                .InstancePerLifetimeScope();

            // animations
            builder.RegisterType<Slot363MultiEngineFreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Resolvable only by the name ScatterStopAnimation. The keyed FreeSpinsSounds sound
            // model is passed in for its IReelSoundModel parameter.
            builder.RegisterType<Slot363ScatterStopWorker>()
                .Named<IWorker>("ScatterStopAnimation")
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            // Registered as its own type so the composite progress below can resolve it directly.
            builder.RegisterType<Slot363FlyProgress>()
                .InstancePerLifetimeScope();
            // Also resolved directly by the composite progress below.
            builder.RegisterType<Slot363IconSubstitutionProgress>()
                .InstancePerLifetimeScope();
            // The outer parallel composite holds two children: a sequence composite and the sound
            // progress. The sequence starts with a nested parallel of the fly and
            // icon-substitution steps. It then takes the update, state, win, activate and
            // remove-substituted steps in the order they are passed here. Any step added to or
            // removed from this tree must still be resolvable in the scope.
            builder.Register(c => new CompositeParallelProgress<Slot237ProgressData>(
                    new CompositeSequenceProgress<Slot237ProgressData>(
                        new CompositeParallelProgress<Slot237ProgressData>(
                            c.Resolve<Slot363FlyProgress>(), c.Resolve<Slot363IconSubstitutionProgress>()),
                        c.Resolve<Slot237AccumulatorUpdateProgress>(),
                        c.Resolve<Slot363StateProgressAccumulator>(),
                        c.Resolve<Slot286AccumulatorWinProgress>(),
                        c.Resolve<Slot363AccumulatorActivateProgress>(),
                        c.Resolve<Slot237IconRemoveSubstitutedProgress>()
                    ),
                    c.Resolve<Slot237SoundProgress>()
                ))
                .As<IProgress<Slot237ProgressData>>()
                .InstancePerLifetimeScope();

            // FreeSpins
            builder.RegisterType<Slot363BeginFreeSpinsWorker>()
                .Named<IWorker>("BeginFreeSpins")
                .InstancePerLifetimeScope();
            // The name EndFreeSpins is what the CompositeEndFreespin worker below resolves as its
            // last step.
            builder.RegisterType<Slot363EndFreeSpinsWorker>()
                .Named<IWorker>("EndFreeSpins")
                .InstancePerLifetimeScope();
            // Registered only as its own type, one per scope.
            builder.RegisterType<Slot363FreeSpinsController>()
                .InstancePerLifetimeScope();
            // Registered only as its own type, one per scope.
            builder.RegisterType<Slot363FreeSpinsIconReplaceController>()
                .InstancePerLifetimeScope();
            
            // Dimmed
            builder.RegisterType<Slot363ProgressionDimmedComponent>()
                .InstancePerLifetimeScope();
            // This registration and the next one are what the composite progress above resolves
            // for its state and activate steps.
            builder.RegisterType<Slot363StateProgressAccumulator>()
                .InstancePerLifetimeScope();
            // Shared per scope with the composite progress that resolves it.
            builder.RegisterType<Slot363AccumulatorActivateProgress>()
                .InstancePerLifetimeScope();
            // Registered only as its own type, one per scope.
            builder.RegisterType<Slot363DimmedProvider>()
                .InstancePerLifetimeScope();

            // Jackpot
            builder.RegisterType<Slot363SocialJpController>()
                .InstancePerLifetimeScope();

            // ExternallyOwned means the container does not dispose the popup controller when a
            // scope ends.
            builder.RegisterType<Slot363FreeSpinsStartPopupController>()
                .As<MultipleStatesFreeSpinsStartPopupController>()
                .ExternallyOwned();

            // Landing
            builder.Register(c => new LandedIconComponent(new List<int> {13, 15, 16, 17, 18, 42, 43, 44, 47, 59}, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            // The first of two ILandingAnimator registrations. A single ILandingAnimator resolves
            // to the later one, while a collection of ILandingAnimator gets both.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 1, new[] { 4, 4, 4, 4, 4 }, new[] { 15, 16, 17, 42, 43, 44, 47, 59, }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            // As the last ILandingAnimator registration, this is the default one. It takes the
            // extra int array as its first argument, ahead of the same arguments as above.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { 1 }, false, 1, new[] { 4, 4, 4, 4, 4 }, new[] { 15, 16, 17, 42, 43, 44, 47, 59, }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Resolves four named workers in the order given and wraps them under one name. Each
            // of those names must be registered somewhere in the container, or resolving
            // CompositeEndFreespin fails.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                    c.ResolveNamed<IWorker>("ChestState"),
                    c.ResolveNamed<IWorker>("JackpotProgressionSwitcher"),
                    c.ResolveNamed<IWorker>("EndFreeSpins")))
                .Named<IWorker>("CompositeEndFreespin")
                .InstancePerLifetimeScope();

            // sound
            builder.Register(c => new Slot363AlternativeAutoSpinsSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    "free_spins_bg",
                    "reels_spin",
                    "bonus_spin_bg",
                    "feature_spin_bg",
                    c.Resolve<IResponseProvider<SpinResponse>>(), 
                    c.Resolve<Slot363Config>())
                )
                .InstancePerLifetimeScope();

            // Like the other popup controllers here, it is not disposed by the container.
            builder.RegisterType<Slot286JackpotPopupController<Slot363JackpotPopup>>()
                .ExternallyOwned();

            // Takes the place of the base FooterComponent registration, since it is registered
            // later.
            builder.RegisterType<Slot363FooterWithGameStateMachine<Slot363FooterWithFsModeConfiguration>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // One instance per scope is shared between the base counter type and its own type, so
            // code using either sees the same counter.
            builder.RegisterType<Slot363FreeSpinsCounterController>()
                .As<Slot286FreeSpinsCounterController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // Both service types give the same per-scope controller.
            builder.RegisterType<Slot363SlotSwitcherController>()
                .As<ISlotSwitcherController>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }
    }
}
