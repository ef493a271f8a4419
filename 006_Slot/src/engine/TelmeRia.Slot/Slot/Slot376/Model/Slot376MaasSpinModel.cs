/*
 * Holds one spin response: the reels, win lines, win amount and type, balance, bet, free spin
 * counters and data for each feature, such as the wild-reel bet progression, mystery icon swaps,
 * red free spin jackpots and retrigger data. It implements many response interfaces, so shared
 * code can read the common parts without knowing this type. The module registers one writable
 * provider for this model and also exposes that provider under several of those interfaces.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

namespace TelmeRia.Slot.Slot.Slot376.Model;

public class Slot376MaasSpinModel :
    IBaseMaasResponse,
    IExtraWinResponse,
    IRouteResponse,
    IViewReelsResponse,
    IWinAmountResponse,
    IWinLinesResponse,
    IUserBalanceResponse,
    IBuyBonusTriggeredModel
{
    public string NextRoute { get; set; }
    public GameField GameField { get; set; }
    public List<List<int>> ViewReels { get; set; }
    public List<Line> WinLines { get; set; }
    public long WinAmount { get; set; }
    public ExtraWinType WinType { get; set; }
    public long BalanceInCoins { get; set; }
    public long Bet { get; set; }
    public int CurrentFreeSpinCount { get; set; }
    public int TotalFreeSpinCount { get; set; }
    public bool IsAnyFreeSpins { get; set; }
    public int NewFreeSpinCount { get; set; }
    public double AverageBet { get; set; }
    public long FreeSpinAccumulatedWin { get; set; }
    public Slot376BetProgressionDto? WildReelsByBet { get; set; }
    /// <summary>
    /// May be null; when set, it wraps the list of icon swaps for each cell in this spin.
    /// </summary>
    public Slot376MysteryIconReplacementsModel? MysteryIconReplacements { get; set; }
    
    public Shared.Maas.Model.Progress.MaasProgressUpdateModel ProgressUpdate { get; set; }
    public Shared.Maas.Model.Progress.MaasProgressStateModel ProgressState { get; set; }

    public int FreeSpinModeId { get; set; }
    public int GreenMultiplier { get; set; }
    public Slot376RedFreeSpinProgressionModel? RedFreeSpinProgression { get; set; }
    public Slot376RedFreeSpinJackpotsModel? RedFreeSpinJackpots { get; set; }
    public Slot376SocialJackpotDto? SocialJackpot { get; set; }
    public Slot376FreeSpinRetriggerData? FreeSpinRetrigger { get; set; }
    
    public bool IsBuyBonusTriggered { get; set; }
}
