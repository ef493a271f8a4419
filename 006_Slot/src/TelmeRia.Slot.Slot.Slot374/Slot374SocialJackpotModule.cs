/*
 * Inherits Slot364SocialJackpotModule and overrides its slot-specific hook to register one text
 * panel item for the Mega jackpot, named "Slot374MegaJackpot" and labelled "Social Jackpot".
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot364;
using Autofac;

namespace TelmeRia.Slot.Slot.Slot374.Modules
{
    public class Slot374SocialJackpotModule : Slot364SocialJackpotModule
    {
        protected override void RegisterSlotSpecificModules(ContainerBuilder builder)
        {
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega,
                "Slot374MegaJackpot",
                JackpotItemStructureType.Text,
                "Social Jackpot"));
        }
    }
}
