using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.Config;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    /// <summary>
    /// The jackpots of slot 275's family from the spin's progressive states (progressive id = jackpot id): the
    /// jackpot's multiplier of the total bet (its checkpoint that collects the prize) plus its prize pool; once collected,
    /// the pool is paid out and only the bet's part stands. The jackpot won is the one whose jackpot icon stands on the reels.
    /// </summary>
    public class Slot275JackpotDataProvider : ISlot275JackpotDataProvider
    {
        private const string CollectPrizeWinType = "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT";

        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot275IconsConfig _config;

        public Slot275JackpotDataProvider(IResponseProvider<SpinResponse> response, Slot275IconsConfig config)
        {
            _response = response;
            _config = config;
        }

        public long GetJackpotAmountById(int id, bool collected = false)
        {
            var response = _response.Current;
            if (response == null || !response.TryGetProgressiveState(id, out var state) || state == null)
                return 0;

            var multiplier = state.checkpoints?.FirstOrDefault(c => c.winType == CollectPrizeWinType)?.ValueAsDouble() ?? 0;
            var amount = response.GetTotalBet() * multiplier + (collected ? 0 : state.coinsPrizePool);
            return (long)Math.Floor(amount);
        }

        public Slot275JackpotData GetWinJackpotData()
        {
            var response = _response.Current;
            if (response == null)
                return null;

            for (var id = 0; id < _config.JackpotIcons.Count; id++)
            {
                if (response.FindIcons(_config.JackpotIcons[id]).Any())
                    return new Slot275JackpotData(id, GetJackpotAmountById(id));
            }

            return null;
        }

        public long GetRareWin()
        {
            var win = _response.Current?.WinAmount ?? 0;
            return Math.Max(0, win - (GetWinJackpotData()?.WinAmount ?? 0));
        }
    }
}
