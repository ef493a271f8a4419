/*
 * Registers in Autofac the slot 287 additions on top of slot 137's registrations. These are a
 * custom Slot287Config loaded per slot id and split into parts, controllers and components for the
 * respins' sticky and giant icons, and thirteen workers stored under string names. The named
 * workers are chained into four CompositeSequenceWorker registrations, and
 * WorkerTransitionController and WorkerStateMachineController registrations attach those chains to
 * the respins' transitions and end state. Each composite looks up its workers by name when it is
 * first resolved, not when Load runs. Workers are shared per lifetime scope, so a worker appearing
 * in two chains is one object in a given scope.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot199.Components;
using TelmeRia.Slot.Slot.Slot204;
using TelmeRia.Slot.Slot.Slot204.Icon;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot287.Banks;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.Jackpot;
using TelmeRia.Slot.Slot.Slot287.Progress;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot287.Workers;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 287's module (382 derives from it): slot 137's, with slot 204's reel engines (the giant reel), the custom
    /// config (Slot287Config and its parts), the respins' sticky emeralds, banks and plus spins, the progress panel, and
    /// the respins' workers hooked on the respins' states: begin (Stop -> BeginRespins), recovery (InitGame ->
    /// RespinsRecovery), each respin (Stop -> Respins) and the end (state EndOfRespins). A derived module replaces a
    /// worker by registering its own under the same name, and its jackpot by overriding RegisterJackpot.
    /// </summary>
    public class Slot287BuilderModule : Slot137BuilderModule
    {
        /// <summary>
        /// Keys of the named IWorker registrations. The protected ones are visible to derived
        /// modules. The composites look up each key's string value, not the constant's identifier;
        /// for example, FrameShow's key is "PanelShow".
        /// </summary>
        protected const string FrameShow = "PanelShow";
        protected const string FrameHide = "FrameHide";
        protected const string JackpotWin = "JackpotWin";
        protected const string SwitchToRespins = "SwitchToRespins";
        protected const string SwitchFromRespins = "SwitchFromRespins";
        protected const string ReSpinsFinish = "ReSpinsFinish";
        /// <summary>
        /// Private keys: a derived module must spell these strings out itself to register a worker
        /// under the same name.
        /// </summary>
        private const string StickIcons = "StickIcons";
        private const string StickyWin = "StickyWin";
        private const string GiantAnimation = "GiantAnimation";
        private const string FinishCounter = "FinishCounter";
        private const string EndRespinsSound = "EndRespinsSound";
        private const string Progress = "Progress";
        private const string InfoPopup = "InfoPopup";

        /// <summary>
        /// Base registrations come first, so this module's later registrations of the same services
        /// become the defaults. RegisterJackpot runs last, after every other registration, and is
        /// the only helper here that a subclass can override.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            RegisterConfigs(builder);
            RegisterControllers(builder);
            RegisterComponents(builder);
            RegisterWorkers(builder);
            RegisterStateMachineControllers(builder);
            RegisterJackpot(builder);
        }

        /// <summary>The jackpot of the respins: slot 287's progressive jackpot panel.</summary>
        protected virtual void RegisterJackpot(ContainerBuilder builder)
        {
            builder.RegisterType<Slot287JackpotController>().InstancePerLifetimeScope();
            // One instance per scope serves both the component's own type and
            // ISlot287JackpotUpdater.
            builder.RegisterType<Slot287JackpotComponent>().AsSelf().As<ISlot287JackpotUpdater>().InstancePerLifetimeScope();
        }

        private static void RegisterConfigs(ContainerBuilder builder)
        {
            // Because it is registered after base.Load, Slot204SlotParams becomes the default
            // IGraphicsSlotParams over any that the base registered.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot204SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // Loaded once per scope for the current slot id and exposed only as Slot287Config. The
            // four parts below are resolved under their properties' declared types, and all come
            // from that one load.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot287Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot287Config>().Common).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot287Config>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot287Config>().Respins).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot287Config>().Progress).InstancePerLifetimeScope();
        }

        private static void RegisterControllers(ContainerBuilder builder)
        {
            // Slot 137's icons value provider is bound as this slot's ICashIconsController.
            builder.RegisterType<Slot137IconsValueProvider>().As<ICashIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287IconsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287BetProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287BankIconController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287StickyIconController>().InstancePerLifetimeScope();
            // ExternallyOwned with no lifetime scope: each resolve builds a new ActionLauncher,
            // and Autofac does not dispose it, so whoever resolves it owns its cleanup.
            builder.RegisterType<ActionLauncher>().ExternallyOwned();
            builder.RegisterType<Slot287SlotSwitcher>().As<IActionSlotSwitcher>().InstancePerLifetimeScope();
            // One processor instance per scope serves both its own type and
            // ISlot242StickyProcessor.
            builder.RegisterType<Slot287StickyIconProcessor>().AsSelf().As<ISlot242StickyProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287GameFieldModifier>().As<IGameFieldModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287GiantStickyIconController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287FrameController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287ProgressPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287RespinWinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287EndReSpinsPopupDataProvider>().As<IEndReSpinsPopupDataProvider>().InstancePerLifetimeScope();
        }

        private static void RegisterComponents(ContainerBuilder builder)
        {
            builder.Register(c =>
                {
                    // Concat keeps order and duplicates: green emerald ids come first, then black
                    // emerald, bank and plus spin ids, and an id listed in two groups is passed
                    // twice. The chain is deferred, so it reads the config's collections each time
                    // it is enumerated.
                    var respins = c.Resolve<Slot287RespinsConfig>();
                    return new Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>(
                        respins.GreenEmeraldIcons.Item1.Concat(respins.BlackEmeraldIcons.Item1)
                            .Concat(respins.BankIcons.Item1).Concat(respins.PlusSpinIcons.Item1));
                })
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot287GiantStickyIconComponent>().InstancePerLifetimeScope();
            // Built by hand so that the ids come from the scope's Slot287IconsConfig.
            builder.Register(c => new Slot204DimmedIconsComponent(c.Resolve<Slot287IconsConfig>().RegularIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287IconsCashComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287GiantIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287RespinsRestoreComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot199RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each worker is cached per lifetime scope. SwitchToRespins and FrameShow, shared by
        /// ReSpinsStart and ReSpinsReStart, are the same objects within a scope, as is StickIcons,
        /// shared by ReSpinsStart and ReSpin. Any state these workers keep therefore carries across
        /// those chains.
        /// </summary>
        private static void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot287ReSpinStartFrameWorker>().Named<IWorker>(FrameShow).InstancePerLifetimeScope();
            builder.RegisterType<Slot287ReSpinEndFrameWorker>().Named<IWorker>(FrameHide).InstancePerLifetimeScope();
            builder.RegisterType<Slot287JackpotWinWorker>().Named<IWorker>(JackpotWin).InstancePerLifetimeScope();
            builder.RegisterType<Slot287FinishRespinsWorker>().Named<IWorker>(ReSpinsFinish).InstancePerLifetimeScope();
            builder.RegisterType<Slot287SwitchToRespinsWorker>().Named<IWorker>(SwitchToRespins).InstancePerLifetimeScope();
            builder.RegisterType<Slot287SwitchFromRespinsWorker>().Named<IWorker>(SwitchFromRespins).InstancePerLifetimeScope();
            builder.RegisterType<Slot287StickIconsWorker>().Named<IWorker>(StickIcons).InstancePerLifetimeScope();
            builder.RegisterType<Slot287StickyWinWorker>().Named<IWorker>(StickyWin).InstancePerLifetimeScope();
            builder.RegisterType<Slot287GiantAnimationWorker>().Named<IWorker>(GiantAnimation).InstancePerLifetimeScope();
            builder.RegisterType<Slot287FinishCounterWorker>().Named<IWorker>(FinishCounter).InstancePerLifetimeScope();
            builder.RegisterType<Slot287EndRespinsSoundWorker>().Named<IWorker>(EndRespinsSound).InstancePerLifetimeScope();
            builder.RegisterType<Slot287UpdateProgressWorker>().Named<IWorker>(Progress).InstancePerLifetimeScope();
            builder.RegisterType<Slot287ShowInfoPopupWorker>().Named<IWorker>(InfoPopup).InstancePerLifetimeScope();
        }

        private static void RegisterStateMachineControllers(ContainerBuilder builder)
        {
            // The start chain gets five workers, passed in this order: info popup, progress
            // update, switch to respins, frame show, stick icons.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(InfoPopup),
                    c.ResolveNamed<IWorker>(Progress),
                    c.ResolveNamed<IWorker>(SwitchToRespins),
                    c.ResolveNamed<IWorker>(FrameShow),
                    c.ResolveNamed<IWorker>(StickIcons)))
                .Named<IWorker>("ReSpinsStart").InstancePerLifetimeScope();
            // The recovery chain holds only the switch into respins and the frame show, without
            // the start chain's info popup, progress update or icon sticking.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(SwitchToRespins),
                    c.ResolveNamed<IWorker>(FrameShow)))
                .Named<IWorker>("ReSpinsReStart").InstancePerLifetimeScope();
            // The per-respin chain holds the stick-icons worker, then the giant animation worker.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(StickIcons),
                    c.ResolveNamed<IWorker>(GiantAnimation)))
                .Named<IWorker>("ReSpin").InstancePerLifetimeScope();
            // The end chain holds seven workers, in this order: finish counter, sticky win, end
            // sound, jackpot win, respins finish, switch back, frame hide.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(FinishCounter),
                    c.ResolveNamed<IWorker>(StickyWin),
                    c.ResolveNamed<IWorker>(EndRespinsSound),
                    c.ResolveNamed<IWorker>(JackpotWin),
                    c.ResolveNamed<IWorker>(ReSpinsFinish),
                    c.ResolveNamed<IWorker>(SwitchFromRespins),
                    c.ResolveNamed<IWorker>(FrameHide)))
                .Named<IWorker>("ReSpinsEnd").InstancePerLifetimeScope();

            // ResolvedParameter.ForNamed fills the IWorker constructor parameter with the named
            // composite, and TypedParameter supplies the TransitionIndex built for the Stop to
            // BeginRespins transition type. All three WorkerTransitionController registrations
            // serve ITransitionController, so a consumer of IEnumerable<ITransitionController>
            // gets each of them, along with any the base registered.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // The same controller type, fed the recovery chain and the InitGame to RespinsRecovery
            // transition index.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsReStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>("InitGame", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // Fed the per-respin chain and the Stop to Respins transition index.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpin"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // The string constructor parameter receives the state name "EndOfRespins".
            // TypedParameter matches by type, so any string parameter of
            // WorkerStateMachineController gets this value.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsEnd"))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
