/*
 * Works out the coin value shown on a sticky icon. A symbol found in the start-game paytable is
 * scaled from its first prize. Any other symbol is looked up among the collected chest rewards by
 * position.
 */
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky
{
    public class Slot409StickyPriceProvider
    {
        private readonly GameFeatureManager _featureManager;
        private readonly IResponseProvider<TelmeRia.Slot.Slot.Slot409.Model.Slot409MaasStartGameModel> _startModel;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot409StickyPriceProvider(
            GameFeatureManager featureManager,
            IResponseProvider<TelmeRia.Slot.Slot.Slot409.Model.Slot409MaasStartGameModel> startModel,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _featureManager = featureManager;
            _startModel = startModel;
            _startGameResponseProvider = startGameResponseProvider;
        }
        
        public double GetIconPrice(int iconId, IconIndex iconIndex)
        {
            if (!_startGameResponseProvider.Response.Paytable.TryGetValue(iconId, out var value))
            {
                return GetChestPrice(iconId, iconIndex);
            }
            
            // The value is the first prize times FeatureValue divided by BetMultiplier. For
            // example, a prize of 10, a feature value of 500 and a multiplier of 50 give 100. An
            // empty Prizes list yields 0.
            return value.Prizes.FirstOrDefault() * _featureManager.FeatureValue / _startModel.Current.BetMultiplier;
        }

        private double GetChestPrice(int iconId, IconIndex iconIndex)
        {
            // A null anywhere in the chain, or no chest whose Position equals iconIndex, gives 0.
            return _startModel.Current?.ChestRewards?.CollectedChests?.FirstOrDefault(i => i.Position.Equals(iconIndex))?.Reward ?? 0;
        }
    }
}
