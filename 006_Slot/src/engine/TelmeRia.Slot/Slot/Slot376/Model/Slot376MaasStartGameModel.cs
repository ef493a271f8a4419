/*
 * Holds the start-game response: balance, bet lists and last bet, the initial reels, paytable, any
 * free spins in progress with their mode and accumulated win, progression state, jackpots, and
 * buy-bonus and first-open data. Through its interfaces, shared start-game features such as the
 * communal jackpot, first-open and buy-bonus code all read from the same instance, which the
 * module registers behind one writable provider.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Shared.Slot.FirstOpen.Model;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;

namespace TelmeRia.Slot.Slot.Slot376.Model;

public class Slot376MaasStartGameModel :
    IRouteResponse,
    IUserBalanceResponse,
    IViewReelsResponse,
    ICommunalJackpotBonusProvider,
    IStartGameRoutResponse,
    IFirstOpenFeatureModel,
    IBuyBonusStartGameModel,
    ITypedBetModel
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
    public List<Slots.Common.API.Model.Machine.PaytableItem> PayTable { get; set; }
    public int TotalFreeSpinAmount { get; set; }
    public FreeSpinsDto? FreeSpins { get; set; }

    public Slot376BetProgressionDto? WildReelsByBet { get; set; }
    
    public Shared.Maas.Model.Progress.MaasProgressStateModel ProgressState { get; set; }

    public int FreeSpinModeId { get; set; }
    public int GreenMultiplier { get; set; }
    public Slot376RedFreeSpinProgressionModel? RedFreeSpinProgression { get; set; }

    public Slot376MaasJackpots Jackpots { get; set; }
    public CommunalJackpotsBonusModel? CommunalJackpotsBonusModel { get; set; }
    public bool IsFirstOpen { get; set; }
    public BuyBonusStartGameModel? BuyBonusModel { get; set; }
    /// <summary>
    /// The bet is carried in two forms side by side, a model type and a DTO type, and either may be
    /// null.
    /// </summary>
    public TypedBetModel? BetModel { get; set; }
    public TypedBetDto? TypedBet { get; set; }
}
