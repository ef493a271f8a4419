using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.BuyBonus.Conditions;
using TelmeRia.Shared.Slot.BuyBonus.Service.Api;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Slot.BuyBonus.Module
{
    /// <summary>
    /// What every buy bonus slot shares: the purchase request to the server, the price multiplier of the start game
    /// the buy bonus conditions and the start popup of the slot (the feature that turns the machine's buy bonus on is given by the slot).
    /// </summary>
    public class BuyBonusCommonModule : Autofac.Module
    {
        private readonly FeatureType _featureType;

        public BuyBonusCommonModule(FeatureType featureType)
        {
            _featureType = featureType;
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<BuyBonusApi>().As<IBuyBonusApi>().InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusPriceMultiplierProvider>().As<IBuyBonusPriceMultiplierProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<BuyBonusConditionRegistrar>().As<IConditionRegistrar>()
                .WithParameter(TypedParameter.From(_featureType))
                .InstancePerLifetimeScope();

            // the start popup of a slot whose bonus can be bought ("buy-a-bonus" is the play bonus feature)
            builder.RegisterType<DefaultStartSlotController>().Named<IStartSlotController>("PlayBonusStartSlotController")
                .InstancePerLifetimeScope();
        }
    }
}
