using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates
{
    /// <summary>
    /// The free spins start popup of the old structure, one popup with several states (dynamic assets popup when the slot has them).
    /// </summary>
    public class FreeSpinPopupsMultipleStatesStartModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<MultipleStatesFreeSpinsStartPopupController>().ExternallyOwned();
            builder.RegisterType<MultipleStatesFreeSpinsStartController>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }
    }
}
