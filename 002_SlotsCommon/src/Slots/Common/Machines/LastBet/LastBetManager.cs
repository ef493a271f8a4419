using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace Slots.Common.Machines.LastBet
{
    /// <summary>
    /// The session's last bets: the bet and lines cache of each machine (MachineBetCache), and the bet a machine starts
    /// with, which is the bet of its last spin that the start game answer gives (by its id when the machine still offers
    /// it, else by its value).
    /// </summary>
    public class LastBetManager : ILastBetManager
    {
        public MachineBetCache MachineBetCache { get; } = new MachineBetCache();

        public LastBetInfo GetLastBetInfo(StartGameResponse startGame, IList<GameFeatureModel> availableBets)
        {
            var bet = startGame?.SpinResponse?.Bet;
            if (bet == null || bet.Value <= 0)
            {
                return new LastBetInfo(null, null);
            }

            return availableBets != null && availableBets.Any(feature => feature.Id == bet.Id)
                ? new LastBetInfo(bet.Id, bet.Value)
                : new LastBetInfo(null, bet.Value);
        }
    }
}
