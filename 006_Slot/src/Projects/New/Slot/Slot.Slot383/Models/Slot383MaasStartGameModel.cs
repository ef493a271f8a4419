/*
 * Holds the start-game response: balance, bet lists and bet model, view reels, pay table,
 * free-spin state, accumulated win, repeated prize, wheel and communal jackpot data. The
 * free-spins recovery worker and the counter component read FreeSpins from it, and the recovery
 * worker also reads AccumulatedWin and AccumulatedCoinsRepeatPrize. Its interfaces let the Maas
 * module also register its provider as the jackpot and typed-bet providers.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot383.Model
{
    public class Slot383MaasStartGameModel : IStartGameRoutResponse, IRouteResponse, IUserBalanceResponse, IViewReelsResponse, ICommunalJackpotBonusProvider, ITypedBetModel
    {
        public string NextRoute { get; set; }
        public long BalanceInCoins { get; set; }
        public double AverageBet { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public IList<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public IList<long> EligibleBets { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public long AccumulatedWin { get; set; }
        public long AccumulatedCoinsRepeatPrize { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public Bonus383WheelModel Wheel { get; set; }
        public TypedBetModel BetModel { get; set; }
    }
}
