using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    /// <summary>The multiplier of the bonus buy price that the start game brought (0 before the start game).</summary>
    public class BuyBonusPriceMultiplierProvider : IBuyBonusPriceMultiplierProvider
    {
        private readonly IResponseProvider<IBuyBonusStartGameModel> _startGameProvider;

        public BuyBonusPriceMultiplierProvider(IResponseProvider<IBuyBonusStartGameModel> startGameProvider)
        {
            _startGameProvider = startGameProvider;
        }

        public int GetMultiplier()
        {
            return _startGameProvider.Current?.BuyBonusModel?.PriceMultiplier ?? 0;
        }
    }
}
