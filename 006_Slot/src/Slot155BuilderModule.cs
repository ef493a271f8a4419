/*
 * Registers the services of sub-game 155 in an Autofac container, on top of the multi-engine
 * module it extends. The base registrations load first, so any service type registered again here
 * gets its default from this module, while the earlier registrations still appear when a
 * collection is resolved. The module adds respin state-machine behaviors, loads a custom config
 * keyed by the sub-game id, and plugs game-specific or shared Slot137 and Slot61 implementations
 * into the reel engine, footer, icon, landing and animation roles. Each registration here is per
 * lifetime scope, so components that resolve one another inside a scope share one instance.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.Factory;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.ReelsEngine;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot155.Animations;
using TelmeRia.Slot.Slot.Slot155.Landing;
using TelmeRia.Slot.Slot.Slot61;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot155BuilderModule : Shared.BootstrapperModules.MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Virtual so a derived module can load another sub-game's config while reusing every
        /// registration below; in this module the value is read only in the config lambda.
        /// </summary>
        protected virtual int SubGameId => 155;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so that the registrations below come later and become the defaults for
            // any service type the base module also registers.
            base.Load(builder);

            // All three behaviors register as IStateMachineBehavior, so resolving the collection
            // yields each of them in this order, after any from the base module; a single resolve
            // gets the last one, the extra-win behavior.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope serves both the game state machine and the respins
            // state machine interfaces, so both lookups return the same object.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>, IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();

            // The config for id 155 by default is typed and registered as Slot137Config, so any
            // component asking for Slot137Config receives this sub-game's values.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot137Config>(SubGameId)).InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create(() => new Slot155SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // Registered as itself and as GameFeatureManager, so both lookups return the same
            // object within a scope.
            builder.RegisterType<MultiplierManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(Slot155Helper.LandedIcons, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // The array 0, 4 matches the one given to Slot155StickyIconComponent below, but they
            // are separate literals, so changing one leaves the other as it is.
            builder.Register(c => new Slot155IconsCashComponent(new[] { 0, 4 }))
                .InstancePerLifetimeScope();
            builder.RegisterType<AnimMultiReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsBackgroundChangeOnEnteredComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155LineBorderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155NudgingComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155JackpotComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot155NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // The int argument 4 is also passed to the spin requestor and to the default
            // multi-engine reel engine, each as its own literal.
            builder.RegisterType<MultiEngineGameStateMachineComponent>().As<BaseGameLogicComponent>().WithParameter(TypedParameter.From(4))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot61MultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().WithParameter(TypedParameter.From(4))
                .InstancePerLifetimeScope();
            // The draw-order list starts empty, and the id array is built each time the component
            // is created as rose sticky ids, then jackpot sticky ids, then transform ids, with
            // duplicates kept.
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(new List<int>(), Slot155Helper.RoseStickyIconsIds.Concat(Slot155Helper.JackpotStickyIconsIds).Concat(Slot155Helper.TransformIcons).ToArray())).InstancePerLifetimeScope();
            // Resolving through the context hands this component the same cash and line-border
            // instances that the scope gives every other consumer.
            builder.Register(c => new Slot155StickyIconComponent(
                    c.Resolve<Slot155IconsCashComponent>(),
                    c.Resolve<Slot155LineBorderComponent>(),
                    new[] { 0, 4 }))
                .InstancePerLifetimeScope();
            // The last ILandingAnimator registration in this module, so a single resolve of that
            // interface returns it, with the scatter animator as its generic argument.
            builder.Register(c => new BaseLandingAnimationComponent<Slot155ScatterLandingAnimator>(0.GetArray(), false, new[] { 1 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().WithParameter(TypedParameter.From("default")).InstancePerLifetimeScope();

            builder.RegisterType<Slot155RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot155FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // Unlike the Slot137 engine registered as ReelEngineComponentBase, this engine is
            // resolved only under its own type.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(TypedParameter.From(4)).InstancePerLifetimeScope();
        }
    }
}
