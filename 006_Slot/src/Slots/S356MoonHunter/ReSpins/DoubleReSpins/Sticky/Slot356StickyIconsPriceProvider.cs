/*
 * Prices a sticky icon from the start-game response's paytable. The price is the entry's first
 * prize times the current feature value.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky
{
    public class Slot356StickyIconsPriceProvider
    {
        private readonly GameFeatureManager _featureManager;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot356StickyIconsPriceProvider(IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager featureManager)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _featureManager = featureManager;
        }

        public double GetIconPrice(int iconId)
        {
            // An icon id not in the paytable is priced 0.
            if (!_startGameResponseProvider.Response.Paytable.TryGetValue(iconId, out PayTableItem item))
            {
                return 0;
            }

            // An empty Prizes list gives 0 through FirstOrDefault. A first prize of 5 with a
            // feature value of 2 gives 10.
            return item.Prizes.FirstOrDefault() * _featureManager.FeatureValue;
        }
    }
}
