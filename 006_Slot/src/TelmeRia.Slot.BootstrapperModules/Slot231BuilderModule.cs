/*
 * Registers machine 231's services on top of the multi-engine base module. These cover
 * respin-capable state machine behaviors and an adapter, scaling, config and slot parameters,
 * landing animators, the reel engine, response correction and providers, random features, and
 * progress, respin, bonus, sound and animation components. The config id comes from the virtual
 * MachineId, so a subclass that overrides it loads another machine's config through the same
 * registrations. Several services are registered more than once: a consumer asking for an
 * enumerable gets all of them in registration order, and a single resolve gets the last one.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using Autofac;
    using Footer;
    using SlotCommon;
    using Components;
    using Components.LandingAnimator;
    using Core.BaseGame.GameStateMachine;
    using EnvironmentComponents;
    using Factory;
    using Monosyne;
    using MultiEngine;
    using Shared;
    using Shared.Slot.MultiEngine;
    using Shared.Slot.RespinsSlot;
    using Shared.Slot.RespinsSlot.ExtraWin;
    using ReelsEngine;
    using Slot.Slot203.Landing;
    using Slot.Slot214.StateMachine;
    using Slot.Slot231;
    using Slot.Slot231.DataProvider;
    using Slot.Slot231.Features;
    using Slot.Slot231.ReelAnimationComponents;
    using Slots.Common.Utils;

    public class Slot231BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Virtual so a subclass can reuse every registration here while loading a different config
        /// id.
        /// </summary>
        protected virtual int MachineId => 231;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Three behaviors share IStateMachineBehavior. A single resolve returns the extra-win
            // behavior, and an enumerable resolve receives all three in this order.
            builder.RegisterType<Slot214StateMachineBehavior<Core.ReelNetAPI.SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<Core.ReelNetAPI.SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<Core.ReelNetAPI.SpinResponse>>()
                .As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            // One registration under two interfaces, so within a scope the game state machine and
            // the respins state machine are the same adapter instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<Core.ReelNetAPI.SpinResponse>>()
                .As<IGameStateMachine<Core.ReelNetAPI.SpinResponse>>()
                .As<IRespinsStateMachine<Core.ReelNetAPI.SpinResponse>>()
                .InstancePerLifetimeScope();

            // The device screen comes from the container, and the two Vector2D values are passed
            // positionally.
            builder.Register(c => new ScaleComponent(
                c.Resolve<DeviceScreen>(),
                new Vector2D(-30, 20),
                new Vector2D(1f, 1.12f))).InstancePerLifetimeScope();

            // Uses MachineId, so an override changes which custom config is loaded; 231 is the
            // default.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot231Config>(MachineId))
                .InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot231SlotParams()))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            // The landed icons come from Slot231Constants.LandingIcons rather than an inline list.
            builder.Register(c => new LandedIconComponent(Slot231Constants.LandingIcons, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();

            // Two landing animators share the ILandingAnimator service. Their arguments are
            // positional and must follow each constructor's parameter order.
            builder.Register(c => new BaseLandingAnimationComponent<Slot203ScatterLandingAnimator>(
                    0.GetArray(),
                    false,
                    new[] { 1 }
                ))
                .As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    0.GetArray(),
                    false,
                    2,
                    new[] { 1, 0, 0, 0, 1 },
                    new[] { 20 }
                ))
                .As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot231FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.MultiEngine.IconModel.MultiEngineSymbolIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().InstancePerLifetimeScope();

            // TypedParameter.From(0) supplies the constructor's int argument by type rather than
            // by name.
            builder.RegisterType<MultiEngineWithConfigDefaultReelEngineComponent>()
                .WithParameter(TypedParameter.From(0))
                .InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231ResponseCorrector>().InstancePerLifetimeScope();

            // This and the next two registrations each expose one instance per scope under both an
            // interface and the concrete type, so consumers of either see the same object.
            builder.RegisterType<Slot231ResponseProvider>()
                .As<ISlot231ResponseProvider>()
                .As<Slot231ResponseProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<IconsNodeProviderComponent>()
                .As<IIconsNodeProvider>()
                .As<IconsNodeProviderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231RandomFeatureFactory>()
                .As<ISlot231RandomFeatureFactory>()
                .As<Slot231RandomFeatureFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231ProgressPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231RespinComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231FreeSpinsSceneSwitcherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot231SoundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot231RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot231SpecialReelAnimatorComponent>().InstancePerLifetimeScope();

            // This and the next two registrations replace the shared regular spin, bonus and free
            // spin animations with machine 231 versions through their base types.
            builder.RegisterType<Slot231RegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231BonusAnimationComponent>()
                .As<Actions.Lines.Animations.BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231MultiEngineFreeSpinAnimationComponent>()
                .As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<Components.SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot231BonusComponent>()
                .InstancePerLifetimeScope();

            // Popup and footer event senders are swapped for machine 231 versions through the
            // shared sender base types.
            builder.RegisterType<Slot231PopupEventSenderComponent>().As<Shared.Slot.SlotEventSenders.PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231FooterEventSenderComponent>().As<Shared.Slot.SlotEventSenders.FooterEventSenderComponent>().InstancePerLifetimeScope();
        }
    }
}
