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
    public required string NextRoute { get; set; }

    public required long BalanceInCoins { get; set; }

    public required double AverageBet { get; set; }
    public required bool IsAnyFreeSpins { get; set; }
    public required IList<long> Bets { get; set; }
    public required DynamicMaxBetModel DynamicMaxBet { get; set; }
    public required long LastBet { get; set; }
    public required IList<long> EligibleBets { get; set; }

    public required List<List<int>> ViewReels { get; set; }

    public required long AccumulatedWin { get; set; }
    public required List<Slots.Common.API.Model.Machine.PaytableItem> PayTable { get; set; }
    public required int TotalFreeSpinAmount { get; set; }
    public required FreeSpinsDto? FreeSpins { get; set; }

    public Slot376BetProgressionDto? WildReelsByBet { get; set; }
    
    public required Shared.Maas.Model.Progress.MaasProgressStateModel ProgressState { get; set; }

    public required int FreeSpinModeId { get; set; }
    public required int GreenMultiplier { get; set; }
    public Slot376RedFreeSpinProgressionModel? RedFreeSpinProgression { get; set; }

    public required Slot376MaasJackpots Jackpots { get; set; }
    public CommunalJackpotsBonusModel? CommunalJackpotsBonusModel { get; set; }
    public required bool IsFirstOpen { get; set; }
    public required BuyBonusStartGameModel? BuyBonusModel { get; set; }
    public required TypedBetModel? BetModel { get; set; }
    public required TypedBetDto? TypedBet { get; set; }
}
