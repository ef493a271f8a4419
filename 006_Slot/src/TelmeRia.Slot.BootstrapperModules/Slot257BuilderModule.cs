/*
 * Autofac module that builds the component graph for slot 257 on top of the shared multi-engine
 * registrations, mostly reusing Slot231 data providers, features, sounds and animations plus two
 * Slot257 animation components. Every registration is InstancePerLifetimeScope, so each lifetime
 * scope gets one instance per component that all its consumers share. Nothing here is created
 * eagerly; instances appear when something in the scope first resolves them.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot203.Landing;
using TelmeRia.Slot.Slot.Slot214.StateMachine;
using TelmeRia.Slot.Slot.Slot231;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using TelmeRia.Slot.Slot.Slot231.Features;
using TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents;
using TelmeRia.Slot.Slot.Slot257;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    using ReelNetAPI = TelmeRia.Core.ReelNetAPI;
    public class Slot257BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first so that, under Autofac's last-registration-wins rule,
            // any service re-registered below becomes the default for single resolves.
            base.Load(builder);

            // These five behaviors share the IStateMachineBehavior service. A consumer taking
            // IEnumerable<IStateMachineBehavior> gets all of them in registration order, while a
            // plain single resolve returns only the last one registered.
            builder.RegisterType<Slot214StateMachineBehavior<ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope serves both the generic game state machine and the
            // respins state machine, so both views see the same state.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<ReelNetAPI.SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<ReelNetAPI.SpinResponse>>().As<IRespinsStateMachine<ReelNetAPI.SpinResponse>>().InstancePerLifetimeScope();

            // Loads the Slot231 config schema with the id 257 through the config manager. The load
            // happens lazily on first resolve and is then cached for the scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot231Config>(257)).InstancePerLifetimeScope();
            // Exposed only as IGraphicsSlotParams; because of the As call, the concrete
            // Slot231SlotParams type is not resolvable from the container.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot231SlotParams()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            // Built by hand because its constructor takes the Slot231 landing icon set and two
            // literal strings that the container could not supply.
            builder.Register(c => new LandedIconComponent(Slot231Constants.LandingIcons, "anim", "anticipation")).InstancePerLifetimeScope();
            // Arguments are passed positionally to the constructor. Registered only as
            // ILandingAnimator, so consumers must ask for that interface.
            builder.Register(c => new BaseLandingAnimationComponent<Slot203ScatterLandingAnimator>(Slots.Common.Utils.TypeExtensions.GetArray(0), false, new int[] { 1 })).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().InstancePerLifetimeScope();
            // TypedParameter supplies 0 to the constructor's int parameter, and the remaining
            // parameters are resolved from the container.
            builder.RegisterType<MultiEngineWithConfigDefaultReelEngineComponent>().WithParameter(new TypedParameter(typeof(int), 0)).InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231ResponseCorrector>().InstancePerLifetimeScope();
            // Listing both the interface and the concrete type makes both resolve to the same
            // scoped instance; the same pattern applies to the next two lines.
            builder.RegisterType<Slot231ResponseProvider>().As<ISlot231ResponseProvider>().As<Slot231ResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<IconsNodeProviderComponent>().As<IIconsNodeProvider>().As<IconsNodeProviderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231RandomFeatureFactory>().As<ISlot231RandomFeatureFactory>().As<Slot231RandomFeatureFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231RespinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231FreeSpinsSceneSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231SoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231SpecialReelAnimatorComponent>().InstancePerLifetimeScope();

            // Slot-specific animations are bound to their base component types. Consumers asking
            // for the base type receive these, and the concrete types themselves are not
            // registered as services.
            builder.RegisterType<Slot257RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot257BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231MultiEngineFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot231BonusComponent>().InstancePerLifetimeScope();
            // Fully qualified to point at the shared PopupEventSenderComponent service that this
            // Slot231 sender replaces.
            builder.RegisterType<Slot231PopupEventSenderComponent>().As<TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>().InstancePerLifetimeScope();
        }
    }
}
