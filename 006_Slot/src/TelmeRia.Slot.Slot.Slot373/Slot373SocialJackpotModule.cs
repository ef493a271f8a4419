/*
 * Inherits Slot364SocialJackpotModule and overrides its slot-specific hook to register one text
 * panel item for the Mega jackpot, named "Slot373MegaJackpot" and labelled "Social Jackpot".
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot364;

namespace TelmeRia.Slot.Slot.Slot373.Modules
{
    public class Slot373SocialJackpotModule : Slot364SocialJackpotModule
    {
        protected override void RegisterSlotSpecificModules(ContainerBuilder builder)
        {
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega,
                "Slot373MegaJackpot",
                JackpotItemStructureType.Text,
                "Social Jackpot"));
        }
    }
}
