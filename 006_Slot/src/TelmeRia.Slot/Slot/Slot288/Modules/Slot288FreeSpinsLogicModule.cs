/*
 * Registers slot 288's free spins services, each once per lifetime scope, and four workers, each
 * under its own name. The scatter controller is the hub. It takes the response provider, the icon
 * animation controller, the scatter position provider, the scene, the reel engine and the
 * configured scatter icon id.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot288.Config;
using TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;
using TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic.Retrigger;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>
    /// Slot 288's free spins: the scatters' positions and animations, the free spins multipliers (their controller and
    /// panel) and the workers of the free spins' multipliers, recovery, re-trigger and end, named by what they do.
    /// </summary>
    public class Slot288FreeSpinsLogicModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot288ScatterPositionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288IconAnimationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288FreeSpinsMultiplierUiController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288FreeSpinsMultiplierController>().InstancePerLifetimeScope();
            // Built by a lambda because the scatter icon id is a plain int from
            // Slot288CustomConfig, which the container cannot resolve by type. Its default there
            // is 1.
            builder.Register(c => new Slot288FreeSpinsScatterController(
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot288IconAnimationController>(),
                    c.Resolve<Slot288ScatterPositionProvider>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<Slot288CustomConfig>().ScatterIconId))
                .InstancePerLifetimeScope();

            // Each worker's key is its class name through nameof, so renaming a class changes the
            // key that any named resolve must use.
            builder.RegisterType<Slot288FreeSpinsMultipliersWorker>().Named<IWorker>(nameof(Slot288FreeSpinsMultipliersWorker)).InstancePerLifetimeScope();
            builder.RegisterType<Slot288FreeSpinsRecoveryWorker>().Named<IWorker>(nameof(Slot288FreeSpinsRecoveryWorker)).InstancePerLifetimeScope();
            builder.RegisterType<Slot288FreeSpinsRetriggerWorker>().Named<IWorker>(nameof(Slot288FreeSpinsRetriggerWorker)).InstancePerLifetimeScope();
            builder.RegisterType<Slot288FreeSpinsEndWorker>().Named<IWorker>(nameof(Slot288FreeSpinsEndWorker)).InstancePerLifetimeScope();
        }
    }
}
