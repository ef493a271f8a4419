using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module
{
    /// <summary>
    /// What the social jackpot items of the panel (SocialJackpotPanelItem*Module, one per social jackpot) share:
    /// the panel's controller, which hands the current player's win to the item of its jackpot.
    /// </summary>
    public class SocialJackpotPanelCommonModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SocialJackpotPanelController>()
                .As<ISocialJackpotPanelController>()
                .InstancePerLifetimeScope();
        }
    }
}
