using Autofac;
using TelmeRia.Shared.Slot.BuyBonus.Button;

namespace TelmeRia.Shared.Slot.BuyBonus.Module
{
    /// <summary>
    /// The buy bonus button of the slot scene ("buy_bonus_button" in its holder "buy_bonus_holder"), shown out of
    /// the slot's features and available in Idle out of autospins.
    /// </summary>
    public class DefaultBuyBonusButtonConfigurationModule : Autofac.Module
    {
        public const string ButtonName = "buy_bonus_button";
        public const string HolderName = "buy_bonus_holder";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BuyBonusButtonController>()
                .WithParameter(TypedParameter.From(ButtonName))
                .InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusButtonVisibilityController>().As<IBuyBonusButtonVisibilityController>()
                .WithParameter(TypedParameter.From(HolderName))
                .InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusButtonAvailabilityComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultBuyBonusButtonVisibilityComponent>().InstancePerLifetimeScope();
        }
    }
}
