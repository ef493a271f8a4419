/*
 * Wires up a slot game's components in an Autofac container. Load first adds the anticipation
 * module, then calls private helpers that each register one group: tooltip, sounds, win lines,
 * slot stop, cash icons, landing animations, footer and anticipators. It then registers the
 * remaining components. Every registration here is InstancePerLifetimeScope, so each lifetime
 * scope builds one instance and reuses it for every dependent in that scope. The slot-stop group
 * chains named registrations: an action provider feeds a worker, and that worker is shared by four
 * transition controllers. Several components take the reel sound model keyed "RegularSounds", so
 * resolving them fails unless the container holds a registration under that key.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot256;
using TelmeRia.Slot.Slot.Slot261.Anticipation;
using TelmeRia.Slot.Slot.Slot261.Controllers;
using TelmeRia.Slot.Slot.Slot348.ActionProviders;
using TelmeRia.Slot.Slot.Slot348.Anticipation;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.Enumerator;
using TelmeRia.Slot.Slot.Slot348.FakeReels;
using TelmeRia.Slot.Slot.Slot348.Footer;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Landing;
using TelmeRia.Slot.Slot.Slot348.ResponseCache;
using TelmeRia.Slot.Slot.Slot348.Sounds;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Core.Common.EnumUtils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    /// <summary>
    /// Autofac module; its registrations take effect only when the module is passed to
    /// ContainerBuilder.RegisterModule.
    /// </summary>
    public class Slot348CommonModule : Module
    {
        /// <summary>
        /// AnticipationModule is registered before everything else. For any service that both it
        /// and this method register, a single resolve returns the component registered here,
        /// because Autofac picks the last registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<AnticipationModule>();

            RegisterInfoTooltip(builder);
            RegisterSounds(builder);
            RegisterWinLines(builder);
            RegisterSlotStop(builder);
            RegisterCashIcons(builder);
            RegisterLandingAnimations(builder);
            RegisterFooter(builder);
            RegisterAnticipators(builder);

            // Because As is given without AsSelf, the component is exposed only as the base
            // IconEnumeratorComponent. Resolving Slot348IconEnumeratorComponent by its own type
            // would fail.
            builder.RegisterType<Slot348IconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            // These three are registered as their concrete types only, so consumers must depend on
            // the class itself.
            builder.RegisterType<Slot348ResponseCache>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348TopTapesReplacer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348GenieController>()
                .InstancePerLifetimeScope();

            // This is a delegate registration, so the lambda runs once per lifetime scope and each
            // scope gets a fresh empty list and an empty int array.
            builder.Register(c =>
                new Slot137StickyIconsDrawOrderComponent(
                    new List<int>(),
                    new int[]
                    {

                    })).InstancePerLifetimeScope();
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348RandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // The lambda resolves the three services from the component context c. The three
            // string literals are positional, so their order must match the constructor's
            // parameter order.
            builder.Register(c => new Slot348SoundComponent(
                    c.Resolve<IGameStateMachine<SpinResponse>>(),
                    c.Resolve<SlotStateListenerComponent>(),
                    c.Resolve<IConditionProvider>(),
                    "free_spins_bg",
                    "reels_spin_2",
                    "re_spins_bg"))
                .InstancePerLifetimeScope();
        }

        private void RegisterSlotStop(ContainerBuilder builder)
        {
            // The provider is registered only under the name in ActionProviders.SlotStop, so it is
            // reachable only by that name. Its IReelSoundModel constructor parameter is filled
            // from the "RegularSounds" keyed registration instead of the default one.
            builder.RegisterType<Slot348SlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.SlotStop)
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The worker receives the provider registered at the same name. Within a scope, the
            // worker and the provider are each built once.
            builder.RegisterType<Slot348SlotStopWorker>()
                .Named<IWorker>(Workers.RegularSlotStop)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.SlotStop))
                .InstancePerLifetimeScope();

            // Four WorkerTransitionController registrations share the ITransitionController
            // service. Autofac keeps all of them, so an IEnumerable<ITransitionController>
            // dependency receives each one, while a single resolve returns only the last. Each
            // controller gets the same scoped RegularSlotStop worker plus a TransitionIndex built
            // from a transition type and the pair "MakeRequest", "Stop".
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularSlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // This registration differs from the one above only in its transition type.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularSlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Same worker, indexed on the transition type given here.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularSlotStop))
                .WithParameter(
                    TypedParameter.From(
                        TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // This is the fourth and last of the slot-stop controllers, so it is the one a single
            // ITransitionController resolve would get if no later registration exists.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RegularSlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipators(ContainerBuilder builder)
        {
            builder.RegisterType<OnePerReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();

            // The controller receives the IconIndex of each scatter icon from the graphics
            // parameters. The conversion runs once, when the scoped controller is created, so
            // later changes to ScatterIcons are not seen by that instance.
            builder.Register(c => new AnticipationController(
                    c.Resolve<IGraphicsSlotParams>()
                        .ScatterIcons
                        .ToConvertedList(i => i.IconIndex),
                    c.Resolve<IAnticipatorCalculator>(),
                    c.Resolve<IAnticipationProvider>()
                ))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // This registration uses the same "RegularSounds" keyed sound model as the slot-stop
            // provider.
            builder.RegisterType<Slot261AnticipatorFactory>()
                .As<IReelAnticipatorFactory>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            // The footer sender and footer are exposed only as their base types. The win animation
            // and animation controller are exposed only as their own types.
            builder.RegisterType<Slot348FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348FooterAnimationController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The named arguments make the literal button id explicit. The touch area provider is
        /// resolved from the container each time a scope builds the component.
        /// </summary>
        private void RegisterInfoTooltip(ContainerBuilder builder) =>
            builder.Register(c => new InfoTooltipComponent(
                    buttonId: "tooltip_btn",
                    touchAreaProvider: c.Resolve<ITouchAreaProvider>()))
                .InstancePerLifetimeScope();

        private void RegisterWinLines(ContainerBuilder builder)
        {
            // All three providers share the ISlotActionProvider<WinLineActionType> service, so
            // consumers of the collection get all three, in registration order.
            builder.RegisterType<Slot348RegularWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot348AutoSpinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // In Autofac, ForNamed with a string is ForKeyed with that string as key, so this
            // resolves the same "RegularSounds" model as the two providers above.
            builder.RegisterType<Slot348ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // These add two more ITransitionController implementations to the same collection that
            // the slot-stop controllers join.
            builder.RegisterType<Slot261RegularSpinToIdleTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot256StopToScatterController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            // The cash icons component is exposed only as its own type. The controller is
            // reachable only through ICashIconsController<CashIconItem>.
            builder.RegisterType<Slot348CashIconsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultCashIconsController>()
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimations(ContainerBuilder builder)
        {
            // Union removes duplicates and keeps first-seen order. For example, landing ids {1,2},
            // cash ids {2,5} and wild id 7 give [1,2,5,7], so an id in several groups is passed
            // once.
            builder.Register(c =>
                    new LandedIconComponent(
                        c.Resolve<Slot348IconsConfig>()
                            .LandingIconsIds
                            .Union(c.Resolve<Slot348IconsConfig>().CashIconsIds).Union(new[] { c.Resolve<Slot348IconsConfig>().WildIconId }).ToList(),
                        "anim",
                        "anticipation"))
                .InstancePerLifetimeScope();
            
            // This is the first of three ILandingAnimator registrations. Each is built by a lambda
            // that reads the engine indexes from Slot348CommonConfig at scope creation. The bool,
            // int and array literals are positional constructor arguments.
            builder.Register(c =>
                    new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                        c.Resolve<Slot348CommonConfig>()
                            .RegularEngineIndexes,
                        true,
                        3,
                        new[]
                        {
                            1, 1, 1, 1, 1
                        },
                        c.Resolve<Slot348IconsConfig>()
                            .FreeSpinTriggerIconId))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
                
            // This animator also needs the sticky icons controller and ISpinStopFooter, so both
            // must be resolvable in the same scope. Its icon ids come from StickyIconsIds.
            builder.Register(c =>
                    new Slot348ParametricLandingAnimationComponent(
                        c.Resolve<Slot348CommonConfig>()
                            .RegularEngineIndexes,
                        c.Resolve<Slot348StickyIconsController>(),
                        c.Resolve<ISpinStopFooter>(),
                        true,
                        1,
                        new[]
                        {
                            4, 4, 4, 4, 4
                        },
                        c.Resolve<Slot348IconsConfig>()
                            .StickyIconsIds
                            .ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // This one passes false where the other two pass true, and it is limited to the cash
            // icon ids.
            builder.Register(c =>
                new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    c.Resolve<Slot348CommonConfig>().RegularEngineIndexes,
                    false,
                    1,
                    new[]
                    {
                        1, 1, 1, 1, 1
                    },
                    c.Resolve<Slot348IconsConfig>().CashIconsIds.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // The composite is registered only as its own concrete type, so it is not part of the
            // ILandingAnimator collection.
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These constants keep the name used by Named and by ForNamed identical. A mismatch
        /// between the two strings would make resolving the dependent component fail.
        /// </summary>
        private class Workers
        {
            public const string RegularSlotStop = "RegularSlotStop";
        }

        /// <summary>
        /// This holds the registration name shared by the slot-stop provider and the worker that
        /// consumes it.
        /// </summary>
        private class ActionProviders
        {
            public const string SlotStop = "SlotStop";
        }
    }


}
