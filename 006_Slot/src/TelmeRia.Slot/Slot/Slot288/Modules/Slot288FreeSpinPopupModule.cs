using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>Slot 288's free spins start, end and re-trigger popups: the common multiple states popups, as 290's.</summary>
    public class Slot288FreeSpinPopupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
        }
    }
}
