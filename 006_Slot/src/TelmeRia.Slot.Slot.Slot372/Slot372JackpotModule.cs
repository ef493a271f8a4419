/*
 * Inherits Slot343JackpotModule and overrides its social-jackpot hook to register a single text
 * panel item for the Super jackpot, named "Slot372SuperJackpot" and labelled "Progression Wheel
 * jackpot".
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot343.Modules;

namespace TelmeRia.Slot.Slot.Slot372.Modules
{
    public class Slot372JackpotModule : Slot343JackpotModule
    {
        protected override void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Super,
                "Slot372SuperJackpot",
                JackpotItemStructureType.Text,
                "Progression Wheel jackpot"));
        }
    }
}
