/*
 * Extends the Slot287 setup for the Slot382 game after the base registrations run. It adds Slot382
 * versions of the respin start and end frame, jackpot win, respin finish and respin switch
 * workers, plus data providers, a footer and a custom background. It also replaces the jackpot
 * registration with Slot382JackpotModule. The workers are named IWorker services, so consumers
 * look them up by key rather than by type, and a key that matches an earlier registration lets the
 * later Slot382 worker win.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot287.Workers;
using TelmeRia.Slot.Slot.Slot382.Background;
using TelmeRia.Slot.Slot.Slot382.Footer;
using TelmeRia.Slot.Slot.Slot382.Modules;
using TelmeRia.Slot.Slot.Slot382.Respin;
using TelmeRia.Slot.Slot.Slot382.Workers;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot382BuilderModule : Slot287BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // This key and "ReSpinsFinish" are literal strings, while the other workers use
            // inherited names. A consumer must use the same exact text to find these workers.
            builder
                .RegisterType<Slot382ReSpinStartFrameWorker>()
                .Named<IWorker>("PanelShow")
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382ReSpinEndFrameWorker>()
                .Named<IWorker>(FrameHide)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382JackpotWinWorker>()
                .Named<IWorker>(JackpotWin)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382FinishRespinsWorker>()
                .Named<IWorker>("ReSpinsFinish")
                .InstancePerLifetimeScope();

            // Registered only by its own type, so it is resolved as Slot382RespinWinDataProvider
            // and not through an interface.
            builder
                .RegisterType<Slot382RespinWinDataProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382EndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // A lambda is needed because, besides the response provider, the constructor takes
            // four fixed strings that the container cannot resolve. The As call makes the instance
            // resolvable by its concrete type.
            builder
                .Register(c => new Slot382CustomBackgroundComponent(
                    c.Resolve<IResponseProvider<SpinResponse>>(), "bg", "default", "fs", "rs"
                    )).As<Slot382CustomBackgroundComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot382SwitchToRespinsWorker>()
                .Named<IWorker>(SwitchToRespins)
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot382SwitchFromRespinsWorker>()
                .Named<IWorker>(SwitchFromRespins)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// This override replaces the base jackpot registration and does not add to it, since base
        /// is not called.
        /// </summary>
        protected override void RegisterJackpot(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot382JackpotModule>();
        }
    }
}
