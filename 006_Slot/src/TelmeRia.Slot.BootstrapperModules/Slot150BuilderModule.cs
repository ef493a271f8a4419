using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.StateMachine;
using TelmeRia.Slot.Slot.Slot150;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.Utils;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 150 and the slots made on it (226): slot 118's scope (a main engine and five mini slots)
    /// with slot 150's params, icons, jackpot panel, mini slots and animations.
    /// </summary>
    public class Slot150BuilderModule : MultiEngineComponentsBuilderModule
    {
        private const int CheatIconHolderIndex = 0;

        protected virtual int MachineId => 150;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot118StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30f, 20f), new Vector2D(1.0f, 1.12f))).InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create<Slot150SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot118Config>(MachineId)).As<ICustomGameConfig>().AsSelf().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot118Config>().MixedLandingAnimationIcons.ToList(), "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(new[] { CheatIconHolderIndex }, false, c.Resolve<Slot118Config>().MixedLandingAnimationIcons))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118GameZoneManager>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.Slot.Slot118.Slot118FooterComponent>().As<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150JackpotComponent>().AsSelf().As<IJackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118MiniSlotWinManager>().WithParameter(TypedParameter.From(Slot150Constants.JackpotIcons)).InstancePerLifetimeScope();
            builder.RegisterType<Slot118BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineTouchAreaPlaceholderTemplateProvider>().As<ITouchAreaPlaceholderTemplateProvider>()
                .WithParameter(TypedParameter.From(CheatIconHolderIndex)).InstancePerLifetimeScope();
            builder.RegisterType<Slot150FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150MiniSlotAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150MiniSlotsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118LogoAnticipationHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150FreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118ReelSoundModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150DeinitSlotVideosComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150HideSlotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot150RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot118GameStateMachineLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterDecorator<Slot118SpinRequestorDecorator, ISpinRequestor<SpinResponse>>();
        }
    }
}
