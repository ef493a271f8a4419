using Autofac;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;

namespace TelmeRia.Shared.Slot.BuyBonus.Module
{
    /// <summary>
    /// The purchase popup: its controller (opened by the button or the start popup's play button), its builder
    /// and the bets it is bought at.
    /// </summary>
    public class DefaultBuyBonusPurchasePopupConfigurationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BuyBonusPurchasePopupShowController>().As<IBuyBonusPurchasePopupShowController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusPurchasePopupController>().ExternallyOwned();
            builder.RegisterType<DefaultBuyBonusPurchasePopupBuilderFactory>().As<IBuyBonusPurchasePopupBuilderFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusBetsDataProvider>().As<IBuyBonusBetsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusBetManager>().As<IBuyBonusBetManager>().InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusStartPopupEventListener>().InstancePerLifetimeScope();
        }
    }
}
