/*
 * Registers the free-spin popup setup for this slot with Autofac. It adds four separate popup
 * modules (start, re-trigger, end with a win, end with no win), the shared free-spin popup
 * modules, and the slot's own free-spin quantity calculator.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;

namespace TelmeRia.Slot.Slot.Slot333.Modules
{
    public class Slot333FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Start and end-with-win popups close after a button click. Re-trigger and
            // end-without-win popups close after their coroutines finish.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.CloseAfterButtonClick));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.CloseAfterCoroutines));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.CloseAfterButtonClick));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.CloseAfterCoroutines));
            
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            
            // Within a lifetime scope, every IFreeSpinQuantityCalculator request gets the same
            // calculator instance.
            builder.RegisterType<Slot333FreeSpinsCalculator>()
                .As<IFreeSpinQuantityCalculator>().InstancePerLifetimeScope();
        }
    }
}
