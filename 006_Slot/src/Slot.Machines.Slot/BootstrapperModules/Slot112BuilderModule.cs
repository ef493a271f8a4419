/*
 * Configures the container for a multi-engine slot with respins, extending
 * MultiEngineComponentsBuilderModule. Four state machine behaviors are registered under the same
 * IStateMachineBehavior service. A respins adapter serves as both the game state machine and the
 * respins state machine. Spin requesting, game logic, icon model, line rendering, reels,
 * anticipation, footer and sounds are replaced with multi-engine or game-specific types, and a
 * scatter-pay bonus is registered as ISlotBonus. Many components get fixed constructor values
 * through TypedParameter or hand-written lambdas, and each is shared within a lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot112;
using TelmeRia.Slot.Slot.Slot112.Animations;
using TelmeRia.Slot.Slot.Slot112.Footer;
using TelmeRia.Slot.Slot.Slot112.ProgressPanel;
using TelmeRia.Slot.Slot.Slot112.ScatterPay;
using TelmeRia.Slot.Slot.Slot112.StateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot112BuilderModule : MultiEngineComponentsBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			// This must run first so the registrations below override the base ones for the same
			// services.
			base.Load(builder);
			// Autofac keeps all four behavior registrations. Resolving
			// IEnumerable<IStateMachineBehavior> yields every one in registration order, while
			// resolving a single IStateMachineBehavior yields the last,
			// Slot112StateMachineBehavior.
			builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			// Because both interfaces belong to one registration, they resolve to the same adapter
			// instance within a scope.
			builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>().InstancePerLifetimeScope();
			builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-25, 18), new Vector2D(1.049f, 1.049f))).InstancePerLifetimeScope();
			// TypedParameter.From(4) fills an int constructor parameter, and the game state
			// machine component on the next line receives the same value 4.
			builder.RegisterType<MultiEngineSpinRequestor>().WithParameter(TypedParameter.From(4)).As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineGameStateMachineComponent>().WithParameter(TypedParameter.From(4)).As<BaseGameLogicComponent>().InstancePerLifetimeScope();
			// The lambda ignores the context, so the container injects nothing into these
			// parameters; PostConstructionFactory.Create builds them instead.
			builder.Register(c => PostConstructionFactory.Create<Slot112SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
			// The count 2 equals the number of jackpot names in the list.
			builder.Register(c => new InnerJackpotComponent(2, new List<string> { "silver_jackpot", "gold_jackpot" })).InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<LineRendererComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineAnticipatorActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ProgressBonus>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ScatterPayComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ProgressPanelView>().InstancePerLifetimeScope();
			// An empty List<int> is supplied through TypedParameter for the panel's List<int>
			// constructor parameter.
			builder.RegisterType<Slot112ProgressPanel>().WithParameter(TypedParameter.From(new List<int>())).As<IProgressPanel>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ProgressPanelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112SilentReSpinComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112AnimReelEngineComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112TotalWinAnimationComponent>().InstancePerLifetimeScope();
			// Built with an empty list and a one-element array {12}. The sticky icon component on
			// the next line gets the int 4 through TypedParameter.
			builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(new List<int>(), new int[] { 12 })).InstancePerLifetimeScope();
			builder.RegisterType<Slot112StickyIconComponent>().WithParameter(TypedParameter.From(4)).InstancePerLifetimeScope();
			// Exposed only as SpinSoundModelsComponent, with 6 supplied for its int constructor
			// parameter.
			builder.RegisterType<MultiEngineAnticipationSpinSoundComponent>().WithParameter(TypedParameter.From(6)).As<SpinSoundModelsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112AutoSpinsFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RespinFooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
			builder.RegisterType<PopupEventSenderComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ResponseProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot112FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			// Resolvable as ISlotBonus, the lambda's declared type. The scatter pay is created
			// with the container's IEventAggregator, and the value returned by WithBonusId(12) on
			// it is what the container hands out.
			builder.Register<ISlotBonus>(c => new Slot112ScatterPay(c.Resolve<IEventAggregator>()).WithBonusId(12)).As<ISlotBonus>().AsSelf().InstancePerLifetimeScope();
		}
	}
}
