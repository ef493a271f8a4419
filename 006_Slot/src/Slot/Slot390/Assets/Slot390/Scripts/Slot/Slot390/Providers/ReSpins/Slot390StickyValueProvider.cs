/*
 * Computes the value shown for a sticky icon during re-spins. Jackpot icons take their value from
 * the jackpot provider. Other icons take the start-game pay table prize, scaled by the bet's
 * feature value divided by the configured line count. Either result can be multiplied by the row
 * multiplier at the icon's position.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Slots.Common.API.Model.Machine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public class Slot390StickyValueProvider : ISlot390StickyValueProvider
    {
        private const int NoMultiplier = 1;
        private const int MinPosX = 5;
        private const int OffSetY = 5;

        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly Slot390ParamsConfig _slotConfig;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot390JackpotValueProvider _jackpotValueProvider;
        private readonly ISlot390MultipliesProvider _multipliesProvider;

        public Slot390StickyValueProvider(
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            Slot390ParamsConfig slotConfig,
            IBetManagerProvider betManagerProvider,
            Slot390JackpotValueProvider jackpotValueProvider,
            ISlot390MultipliesProvider multipliesProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _slotConfig = slotConfig;
            _betManagerProvider = betManagerProvider;
            _jackpotValueProvider = jackpotValueProvider;
            _multipliesProvider = multipliesProvider;
        }

        public long GetIconValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false,
            bool withMultipliers = false)
        {
            // Without withMultipliers, the factor is 1 and the value is unscaled.
            int multiplier = withMultipliers ? _multipliesProvider.GetRowMultiplierForIconPosition(position) : NoMultiplier;

            if (isJackpot)
            {
                return _jackpotValueProvider.GetJackpotValue(iconId) * multiplier;
            }

            // An icon id missing from the pay table gives 0.
            var payItem = _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);

            // The expression is evaluated left to right, multiplying before dividing by the line
            // count. For example, a prize of 20, a FeatureValue of 100, 25 lines and a multiplier
            // of 2 give 20 × 100 / 25 × 2 = 160. Only the first prize of the item is used.
            return payItem == null
                ? 0
                : payItem.prizes.First() * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount * multiplier;
        }
    }
}
