/*
 * Registers slot 320's free-spins parts: the shared free-spin popup modules for start, end and
 * retrigger states, plus their state setup, then the slot's counter, start popup controller and
 * counter-related components. Everything is per lifetime scope except the start popup controller,
 * which is externally owned.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot320.FreeSpinsCounter;
using TelmeRia.Slot.Slot.Slot320.Popups;
using TelmeRia.Slot.Slot.Slot320.Respins;

namespace TelmeRia.Slot.Slot.Slot320.Modules
{
    public class Slot320FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();

            // The slot-320 counter is exposed only as ISlot290Counter, so anything resolving that
            // interface gets it.
            builder.RegisterType<Slot320FreeSpinsCounter>()
                .As<ISlot290Counter>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot290CounterController>()
                .InstancePerLifetimeScope();
            // Maps the shared MultipleStatesFreeSpinsStartPopupController type to the slot-320
            // controller; the container does not dispose it.
            builder
                .RegisterType<Slot320FreeSpinsStartPopupController>()
                .As<MultipleStatesFreeSpinsStartPopupController>()
                .ExternallyOwned();
              
            builder
                .RegisterType<Slot320FreeSpinWonController>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320HideCounterComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot320RecoveryCounterComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<DefaultFreeSpinsAfterBonusComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
