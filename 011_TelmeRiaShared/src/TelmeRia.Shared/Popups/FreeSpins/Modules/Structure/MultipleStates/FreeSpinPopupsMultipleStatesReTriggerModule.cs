using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.ReTrigger;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates
{
    /// <summary>
    /// The free spins re-trigger popup of the old structure, one popup with several states.
    /// </summary>
    public class FreeSpinPopupsMultipleStatesReTriggerModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<MultipleStatesFreeSpinsReTriggerPopupController>().ExternallyOwned();
            builder.RegisterType<MultipleStatesFreeSpinsReTriggerController>().As<IFreeSpinReTriggerPopupController>().InstancePerLifetimeScope();
        }
    }
}
