/*
 * Configures the Autofac container for machine 185. It swaps in the Slot179 state machine behavior
 * closed over SpinResponse and maps shared animation, footer, icon and market services to Slot185
 * types. It loads Slot185Config and wires a puzzle progress feature: panel, view, counter,
 * condition registrar, activation factory and a bonus with id 31. A jackpot component and landing
 * effects complete the setup. All registrations are per lifetime scope, so collaborators such as
 * Slot185ProgressCounter and Slot185ProgressPanelView are single shared instances within a scope.
 * Factory lambdas resolve Slot185Config lazily, so it can be registered after the types that
 * depend on it.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot163.StateMachine;
using TelmeRia.Slot.Slot.Slot185;
using TelmeRia.Slot.Slot.Slot185.FarmMarket;
using TelmeRia.Slot.Slot.Slot185.Progress;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotMarket;
using Monosyne;
using Slots.Common.Slot;
using Slots.Common.StagesBase;
using DeviceScreen = Slots.Common.Utils.DeviceScreen;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot185BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Only read as the key passed to LoadCustomConfig for Slot185Config.
        /// </summary>
        private int MachineId => 185;

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first, so services re-registered here override them under
            // Autofac's last-registration-wins rule.
            base.Load(builder);

            // Closed over SpinResponse, the same response type as the IGameStateMachine that the
            // jackpot factory resolves below.
            builder.RegisterType<Slot179StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();            
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReferenceAnticipatorsActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            // Exposed both as ISlotMarketRequestHelper and as its concrete type; within one scope
            // both lookups return the same instance.
            builder.RegisterType<Slot185RequestHelperComponent>().As<ISlotMarketRequestHelper>().AsSelf().InstancePerLifetimeScope();
            // One counter per scope, shared with Slot185ProgressPanel through its factory below.
            builder.RegisterType<Slot185ProgressCounter>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185FarmMarketComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185FreeSpinsAfterBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot185ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Shared.ISlotConfigManager>().LoadCustomConfig<Slot185Config>(MachineId))
                .AsSelf()
                .InstancePerLifetimeScope();

            // The literal true flag is why this uses a lambda instead of RegisterType.
            builder.Register(c => new ProgressiveStateMachineStartBonusComponent(c.Resolve<IGameService>(), true)).As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new [] { "reels_spin_0" })).InstancePerLifetimeScope();
            // Created with an empty icon list, so this module passes no icon ids to the draw-order
            // component.
            builder.Register(c => new UpperOrderedIconsDrawOrderComponent(new List<int>())).InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-40f, -10f), new Vector2D(1.12f,1.12f))).InstancePerLifetimeScope();
            builder.RegisterType<Slot185PuzzleProgressPanelComponent>().As<PuzzleProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185ProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<Slot185FeatureActivationFactory>().As<IPuzzleFeatureActivationFactory>().InstancePerLifetimeScope();
            
            // WithBonusId(31) sets the bonus id on the instance before it is exposed as
            // ISlotBonus.
            builder.Register(c => new PuzzleProgressBonus(c.Resolve<IStageHolder>(), c.Resolve<IEventAggregator>())
                    .WithBonusId(31)).As<ISlotBonus>()
                .InstancePerLifetimeScope();
            
            // Arguments are positional: the scope's shared view, the state provider, an empty int
            // list, 0, the shared counter and 2.
            builder.Register(c => new Slot185ProgressPanel(
                    c.Resolve<Slot185ProgressPanelView>(),
                    c.Resolve<ISlotStateProvider>(),
                    new List<int>(),
                    0,
                    c.Resolve<Slot185ProgressCounter>(),
                    2))
                .As<PuzzleProgressPanel>().InstancePerLifetimeScope();
            
            // Takes the progressive ids from Slot185Constants rather than from config, along with
            // the scope's SpinResponse state machine and the literal 50.
            builder.Register(c => new Slot185JackpotComponent(Slot185Constants.JackpotProgressiveIds, c.Resolve<Slot185Config>(), c.Resolve<IGameStateMachine<SpinResponse>>(), 50))
                    .InstancePerLifetimeScope();
            
            // Gathers the scatter, free-spins scatter and progressive icon ids from the scope's
            // single config instance; resolving it three times returns the same object.
            builder.Register(c => new LandedIconComponent(new List<int>()
                    {
                        c.Resolve<Slot185Config>().Icons.ScatterIconId,
                        c.Resolve<Slot185Config>().Icons.FreeSpinsScatterIconId,
                        c.Resolve<Slot185Config>().Icons.ProgressiveIconId
                    }, "anim", new string[]{"anticipation"}))
                .InstancePerLifetimeScope();
            
            // Unlike LandedIconComponent, this animator gets only the scatter icon id, along with
            // false, 3 and the five-entry array 0,1,1,1,0.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(false, 3, new[] { 0, 1, 1, 1, 0 }, new[]
            {
                c.Resolve<Slot185Config>().Icons.ScatterIconId               
            })).As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }
    }
}
