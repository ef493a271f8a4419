using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot317.Modules;

namespace TelmeRia.Slot.BootstrapperModules
{
    // 330 repeats 317 (Slot330Builder is 317's builder with its own social jackpot name): 317's module, with the social
    // jackpot's panel item also under 330's name, which the builder's renamed components resolve.
    public class Slot330BuilderModule : Slot317BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega, "Slot330MegaJackpot", JackpotItemStructureType.Default, "Social Jackpot"));
        }
    }
}
