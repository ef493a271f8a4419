/*
 * Configures the Autofac container for machine 143 on top of the shared multi-engine
 * registrations. After base.Load it swaps in a 143-specific game state machine, reel engine,
 * animations, popup sender and icon enumerator. It also builds a decorated spin requestor chain.
 * Two expandable-wild operation objects are registered under names, so the regular-spin and
 * free-spin animation components each receive their own. Both of those animation components also
 * receive every registered landing animator. All registrations are per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot143;
using TelmeRia.Slot.Slot.Slot143.Animations;
using TelmeRia.Slot.Slot.Slot143.Request;
using TelmeRia.Slot.Slot.Slot143.SlotSwitching;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Utils;
using System.Collections.Generic;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.Components.Sounds;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module builder for Slot143
    /// </summary>
    public class Slot143BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Keys for the two named ExpandableWildOperations registrations; the same constants are
        /// used both when registering and when resolving by name, so the strings only need to match
        /// each other.
        /// </summary>
        private const string RegularSpinsExpandableWildOperationsKey = "RegularSpinsExpandableWildOperationsKey";
        private const string FreeSpinsExpandableWildOperationsKey = "FreeSpinsExpandableWildOperationsKey";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => PostConstructionFactory.Create(() => new Slot143SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.Register(c => new LandedIconComponent(Slot143Constants.ScatterIds, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // Registered as AlternativeFreeSpinsBgSoundComponent, so consumers of that type
            // receive this auto-spins variant, built with the state listener from the container
            // and two strings fixed here.
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin"))
                .As<AlternativeFreeSpinsBgSoundComponent>()
                .InstancePerLifetimeScope();

            // Replaces any BaseGameLogicComponent registered by base.Load, because the last
            // registration of a service is the one returned for a single resolve.
            builder.RegisterType<Slot143MultiEngineGameStateMachineComponent>()
                .As<BaseGameLogicComponent>().InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143ReelEngineComponent>().As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143PopupEventSenderComponent>()
                .As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineReelAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            // Registered only as SpinGameLogicComponentListener, so the auto-spin animation is
            // reachable just through that listener type.
            builder.RegisterType<Slot143AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            // Base requestor at the bottom of a decorator chain. Autofac applies decorators in
            // registration order, so a resolved ISpinRequestor<SpinResponse> is a
            // Slot143SpinRequestorDecorator wrapping a MultiEngineDecoratorSpinRequestor wrapping
            // this SpinRequestor. Swapping the two RegisterDecorator calls reverses the wrapping.
            builder.RegisterType<SpinRequestor>()
                .As<ISpinRequestor<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterDecorator<Slot143SpinRequestorDecorator, ISpinRequestor<SpinResponse>>();

            // Each operations type is registered three ways: by its own type, as
            // ExpandableWildOperations and under a name. An unnamed ExpandableWildOperations
            // request returns the free-spins one, since it is registered last. For that reason the
            // regular-spin and free-spin animation components below resolve theirs by name.
            builder.RegisterType<Slot143RegularSpinsExpandableWildOperations>().AsSelf()
                .As<ExpandableWildOperations>()
                .Named<ExpandableWildOperations>(RegularSpinsExpandableWildOperationsKey)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot143FreeSpinsExpandableWildOperations>().AsSelf()
                .As<ExpandableWildOperations>()
                .Named<ExpandableWildOperations>(FreeSpinsExpandableWildOperationsKey)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143SwitchingHelper>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143FreeSpinsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot143FreeSpinsNudgingComponent>()
                .InstancePerLifetimeScope();

            //override regularSpin animator to work with expandableWilds
            builder.Register(c => new Slot143RegularSpinAnimationComponent(
                    c.ResolveNamed<ExpandableWildOperations>(RegularSpinsExpandableWildOperationsKey),
                    c.Resolve<IList<ILandingAnimator>>()))
                    .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            //override freeSpinAnimator to work with expandableWilds
            builder.Register(c => new Slot143FreeSpinAnimationComponent(
                    c.ResolveNamed<ExpandableWildOperations>(FreeSpinsExpandableWildOperationsKey),
                    c.Resolve<IList<ILandingAnimator>>()))
                    .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();


            // Created by hand because its constructor takes literal values (an integer, four
            // IconDescr entries and another integer). These sit alongside the dispatcher from the
            // container and the wild reels from Slot143Constants.
            builder.Register(c => new Slot143WildActivatorComponent(6, new List<IconDescr> { new IconDescr(14, 1), new IconDescr(13, 1), new IconDescr(17, 1), new IconDescr(18, 1) },
                    c.Resolve<IDispatcher>(), 1, Slot143Constants.WildReels))
                .As<CommonWildActivatorComponent>()
                .InstancePerLifetimeScope();


            // WithParameter supplies the List<int> constructor argument as the instance built
            // here, while Autofac fills the remaining parameters from the container.
            builder.RegisterType<UpperOrderedMultiEngineIconsDrawOrderComponent>()
                .WithParameter(TypedParameter.From(new List<int> { 2, 1, 19, 16, 15, 17, 18, 13, 14 }))
                .InstancePerLifetimeScope();

            // Both parametric animators are registered as ILandingAnimator, so the
            // IList<ILandingAnimator> resolved for the two spin animation components contains
            // both, plus any other landing animator registration. A single ILandingAnimator
            // request would get only the second one, because it is added last. The two differ in
            // first argument, radius and reels list.
            builder.Register(_ => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(0.GetArray(), firstReel: false, radius: 3, reels: new[] { 1 }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.Register(_ => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(1.GetArray(), firstReel: false, radius: 2, reels: new[] { 19 }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }
    }
}
