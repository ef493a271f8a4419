/*
 * Registers the services of slot 275 and its family into each lifetime scope, after the base
 * state-machine registrations. The custom config is loaded for the slot id in
 * ICurrentSlotIdStorage. Its watermark, win lines and icons parts are exposed as services taken
 * from that one per-scope instance. Watermarks reuse 270's item type, Slot270WaterItem, and
 * RegisterSlotSpecific runs last, so a subclass's registrations come after all of these.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot275;
using TelmeRia.Slot.Slot.Slot275.Conditions;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using TelmeRia.Slot.Slot.Slot275.Footer;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot275.StateMachine;
using TelmeRia.Slot.Slot.Slot275.Transitions;
using TelmeRia.Slot.Slot.Slot275.Watermark;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 275 and its family (341, 364, 373, 374): config, params, watermarks, jackpot (panel, icons,
    /// popup, sounds), free spins (popups, panel, background, scatter line), the extra and wild win lines, their state
    /// machine states and transitions, footer sender and sounds (what Slot275Builder adds). A family member's module adds
    /// its own classes in RegisterSlotSpecific, after these.
    /// </summary>
    public class Slot275BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The generic watermark module is closed over 270's item type, so the data and state
            // providers and the engine controller below must also use Slot270WaterItem.
            builder.RegisterModule<WatermarkModule<Slot270WaterItem>>();

            // Keyed by the current slot id, so each family member loads its own Slot275Config from
            // this same registration without overriding anything.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot275Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // Each part resolves the same per-scope config, so all three come from one load.
            builder.Register(c => c.Resolve<Slot275Config>().WatermarkIconsConfig).As<IWatermarkIconsConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot275Config>().WinLinesConfig).As<Slot275WinLinesConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot275Config>().IconsConfig).As<Slot275IconsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot275ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // The six controllers that follow all share the ITransitionController service. A
            // single resolve gets the last one, the free spin recovery controller, while a resolve
            // of IEnumerable<ITransitionController> gets all six in this order.
            builder.RegisterType<Slot275StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275WildLineTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275StopWinTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinStartTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinEndTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinRecoveryTransitionController>().As<ITransitionController>().InstancePerLifetimeScope();

            // Each jackpot piece is registered behind its own interface; only the component is
            // registered as itself.
            builder.RegisterType<Slot275JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotController>().As<ISlot275JackpotController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotDataProvider>().As<ISlot275JackpotDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotPanelController>().As<ISlot275JackpotPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotIconsController>().As<ISlot275JackpotIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotPopupController>().As<ISlot275JackpotPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275JackpotSoundsController>().As<ISlot275JackpotSoundsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot275PopupFacade>().As<ISlot275PopupFacade>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinController>().As<ISlot275FreeSpinController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275BackgroundController>().As<IAnimatedBackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinsPanelController>().As<ISlot275FreeSpinsPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275FreeSpinsPanelDataProvider>().As<ISlot275FreeSpinsPanelDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot275ExtraWinLineController>().As<ISlot275ExtraWinLineController>().InstancePerLifetimeScope();
            // The sound model registered under the RegularSounds key is passed in; placing
            // WithParameter after InstancePerLifetimeScope makes no difference to the
            // registration.
            builder.RegisterType<Slot275ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"));
            // One instance per scope serves both as FreeSpinAnimationComponent and as an
            // ISlotActionProvider.
            builder.RegisterType<Slot275FreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .As<ISlotActionProvider>()
                .InstancePerLifetimeScope();

            // One instance is both the watermark data provider and the initialize state provider;
            // the state provider below is likewise shared by its two interfaces.
            builder.RegisterType<Slot275WatermarkDataProvider>()
                .As<IWatermarkDataProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializeStateProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot275WatermarkStateProvider>()
                .As<IWatermarkStateProvider<Slot270WaterItem>>()
                .As<IWatermarkInitializer>()
                .InstancePerLifetimeScope();
            // Also resolvable as itself. The string frame_holder is supplied to the constructor's
            // string-typed parameter, where 270's module passes WatermarkHolder.
            builder.RegisterType<WatermarkEngineController<Slot270WaterItem>>()
                .As<IWatermarkEngineController>()
                .AsSelf()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From("frame_holder"));

            builder.RegisterType<Slot275FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            // The draw order comes from the icons config's IconsOrderList, using the one-list
            // constructor.
            builder.Register(c => new DefaultIconsDrawOrderComponent(c.Resolve<Slot275IconsConfig>().IconsOrderList))
                .InstancePerLifetimeScope();

            // Called last, so a subclass's registrations follow all of the above; for any service
            // registered again there, the subclass's registration becomes the default.
            RegisterSlotSpecific(builder);
        }

        /// <summary>
        /// Does nothing here, so 275 itself needs no override.
        /// </summary>
        protected virtual void RegisterSlotSpecific(ContainerBuilder builder)
        {
        }
    }
}
