/*
 * Registers sub-game 159's services in an Autofac container on top of the dynamic game state
 * machine module, whose registrations load first so the ones here become the defaults for repeated
 * service types. It maps game-specific bet manager, footer, response processor, popups, touch
 * area, animations and landing animator onto shared base types, and adds collect, towers and
 * extra-win components. Each registration is per lifetime scope.
 */
using System.Linq;
using Autofac;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot159BuilderModule : Shared.BootstrapperModules.DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-30, 20), new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();
            // Registered as itself and as GameFeatureManager, so both lookups resolve to the same
            // bet manager object within a scope.
            builder.RegisterType<Slot.Slot159.Slot159BetManager>().AsSelf().As<Shared.Managers.GameFeatureManager>().InstancePerLifetimeScope();
            // The same landed-icon constant also feeds the landing animator at the end of Load, so
            // editing it changes both.
            builder.Register(c => new LandedIconComponent(SlotCommon.Slot159.Slot159Constants.LandedIcons, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Slot159SlotParams>().As<SlotCommon.IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.ChangeBet.Slot159FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.ChangeBet.Slot159FooterSoundComponent>().As<Footer.FooterSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Response.Slot159ResponseProcessor>().As<Shared.Slot.ResponseProcessors.IResponseProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.SlotCommon.SymbolIconModelComponent>().As<EnvironmentComponents.DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.ChangeBet.Slot159ChangeBetConfirmationComponent>().As<Shared.Slot.SlotCommon.SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Animation.Slot159AnticipatorActivatorComponent>().As<SlotCommon.AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Animation.Slot159RegularSpinAnimationComponent>().As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Popups.Slot159StartSlotPopupComponent>().As<SlotCommon.StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.TouchArea.Slot159TouchAreaFactory>().As<Shared.Slot.CheatArea.Factory.ITouchAreaFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Slot159FooterEventSenderComponent>().As<Shared.Slot.SlotEventSenders.FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Components.SlotCenteringComponentLayout>().As<Components.SlotCenteringComponent>().InstancePerLifetimeScope();
            // The value true reaches the reel engine's constructor through a typed parameter,
            // which is matched by type rather than by name.
            builder.RegisterType<Shared.Slot.EnvironmentComponents.ReelEngineComponent>().As<Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>().WithParameter(TypedParameter.From(true))
                .InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor.ProcessableSpinRequestor>()
                .As<Core.BaseGame.GameStateMachine.ISpinRequestor<Core.ReelNetAPI.SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Collect.Slot159CollectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.Towers.Slot159TowersComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot159.ExtraWin.Slot159ExtraWinShowPopupListenerComponent>().InstancePerLifetimeScope();
            // The extra-win module's registrations are added at this point, so the popup processor
            // registered next comes after them and is the single default if that module also
            // registers IExtraWinPopupProcessor.
            builder.RegisterModule<Shared.BootstrapperModules.CustomExtraWinModule>();
            builder.RegisterType<Shared.Popups.ExtraWin.ExtraWinPopupProcessor>().As<Shared.Popups.ExtraWin.IExtraWinPopupProcessor>().InstancePerLifetimeScope();
            // Built by hand from true, 1, the array from 1.GetArray() and the landed icons
            // converted to an array; as the last ILandingAnimator registration here, it is what
            // single resolves of that interface receive.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<Slot.Slot159.Animation.Slot159LandingAnimator>(true, 1, 1.GetArray(), SlotCommon.Slot159.Slot159Constants.LandedIcons.ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
        }
    }
}
