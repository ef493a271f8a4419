using Autofac;

namespace TelmeRia.Shared.Slot.BuyBonus.Module
{
    /// <summary>The default buy bonus of a slot: its button and its purchase popup.</summary>
    public class DefaultBuyBonusConfigurationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<DefaultBuyBonusButtonConfigurationModule>();
            builder.RegisterModule<DefaultBuyBonusPurchasePopupConfigurationModule>();
        }
    }
}
