using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.End;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates
{
    /// <summary>
    /// The free spins end popup of the old structure, one popup with several states (dynamic assets popup when the slot has them).
    /// </summary>
    public class FreeSpinPopupsMultipleStatesEndModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<MultipleStatesFreeSpinsEndPopupController>().ExternallyOwned();
            builder.RegisterType<MultipleStatesFreeSpinsEndController>().As<IFreeSpinEndPopupController>().InstancePerLifetimeScope();
        }
    }
}
