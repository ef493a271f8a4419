/*
 * Flat client-side model of a slot 390 start-game reply. It implements the route, start-game,
 * balance, view-reels and communal-jackpot interfaces, so shared code can read it through
 * whichever one it needs. Beside bet, balance, reel and paytable data, it holds free-spin, respin,
 * milestone bowl, locked-row, multiplier, jackpot and wheel-prize state. CurrentFreeSpinAmount is
 * the only member that is not a plain settable property.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Progression;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot390.Model
{
    /// <summary>
    /// Model of the start game response (Slot390StartGameRouteProvider maps Slot390MaasStartGameResponse into it)
    /// </summary>
    public class Slot390StartGameModel : IRouteResponse, IStartGameRoutResponse, IUserBalanceResponse, IViewReelsResponse, ICommunalJackpotBonusProvider
    {
        public string NextRoute { get; set; }
        public List<long> Bets { get; set; }
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        public long LastBet { get; set; }
        public TypedBetDto TypedBet { get; set; }
        public long BalanceInCoins { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<PaytableItem> PayTable { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        /// <summary>
        /// Reads through to FreeSpins on every access and gives 0 when FreeSpins is null, so it has
        /// no setter and cannot drift from FreeSpins. TotalFreeSpinAmount below is stored on its
        /// own and is not derived this way.
        /// </summary>
        public int CurrentFreeSpinAmount => FreeSpins?.CurrentFreeSpinAmount ?? 0;
        public int TotalFreeSpinAmount { get; set; }
        public long AccumulatedWin { get; set; }
        /// <summary>
        /// The milestone configuration is keyed by string, while the progression in Milestones is
        /// keyed by BowlColors. Code that moves between the two must convert the key.
        /// </summary>
        public Dictionary<string, List<Slot390MilestoneConfig>> MilestonesConfiguration { get; set; }
        public Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public Slot390MilestoneBowlProgressionModel RespinRowThresholds { get; set; }
        public List<Slot390LockedRowsModel> LockedRows { get; set; }
        public int ReSpinCount { get; set; }
        public int ReSpinTotalAmount { get; set; }
        /// <summary>
        /// ReSpins is a counters object that sits beside the plain ReSpinCount and
        /// ReSpinTotalAmount ints. Nothing here keeps the ints and the object in step.
        /// </summary>
        public DefaultReSpinsCounters ReSpins { get; set; }
        public int RespinMode { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Dictionary<string, int> JackpotCounters { get; set; }
        public List<Slot390GreenMultiplierDto> GreenMultipliers { get; set; }
        public Dictionary<int, int> RowMultipliers { get; set; }
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        public Slot390WheelPrizesDto WheelPrizes { get; set; }
    }
}
