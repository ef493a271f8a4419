/*
 * Converts the raw start-game response into Slot376MaasStartGameModel. It parses the bet list,
 * builds the view reels and scatter pay table through injected providers, and copies free-spin,
 * jackpot, balance and feature data. Optional sections fill their model fields only when they are
 * present.
 */
using System.Linq;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;

namespace TelmeRia.Slot.Slot.Slot376.Providers.StartGame;

public class Slot376StartGameRouteProvider : TelmeRia.Core.ReelNetAPI.IProvider<Slot376MaasStartGameResponse, Slot376MaasStartGameModel>
{
    private readonly ViewReelsProvider _viewReelsProvider;
    private readonly Slot366ProgressStateProvider _progressStateProvider;
    private readonly ISlot376PayTableProvider _payTableProvider;
    private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

    public Slot376StartGameRouteProvider(ViewReelsProvider viewReelsProvider,
        Slot366ProgressStateProvider progressStateProvider, ISlot376PayTableProvider payTableProvider,
        SocialJackpotBonusProvider socialJackpotBonusProvider)
    {
        _viewReelsProvider = viewReelsProvider;
        _progressStateProvider = progressStateProvider;
        _payTableProvider = payTableProvider;
        _socialJackpotBonusProvider = socialJackpotBonusProvider;
    }

    public Slot376MaasStartGameModel ConvertObject(Slot376MaasStartGameResponse obj)
    {
        var result = new Slot376MaasStartGameModel();
        Map(obj, result);

        return result;
    }

    public void Map(Slot376MaasStartGameResponse source, Slot376MaasStartGameModel target)
    {
        target.NextRoute = source.Route.Next;
        // Bet keys are parsed with long.Parse, so a key that is not numeric throws.
        target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
        // A dynamic max bet is modelled only when HigherMaxBet is set.
        target.DynamicMaxBet = !source.Bets.HigherMaxBet ? null : new DynamicMaxBetModel
        {
            OriginalMaxBet = source.Bets.OriginalMaxBet
        };
        target.LastBet = source.Bets.LastBet;

        if (source.Bet != null)
        {
            target.TypedBet = source.Bet;
        }

        target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
        target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);

        target.FreeSpins = source.FreeSpins;
        // FreeSpins is read without a null check.
        target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
        // A missing accumulated win becomes 0.
        target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
        target.Jackpots = source.Jackpots;
        target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
        // UserStatus is checked after UserBalance and overrides it, so balances of 500 and 700
        // give 700. If neither is positive, BalanceInCoins keeps its default.
        if (source.UserBalance?.BalanceInCoins > 0)
        {
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }

        if (source.UserStatus?.balanceInCoins > 0)
        {
            target.BalanceInCoins = (long)source.UserStatus.balanceInCoins;
        }

        if (source.WildReelsByBet!= null)
        {
            target.WildReelsByBet = source.WildReelsByBet;
        }
        
        if (source.Progressions != null)
        {
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
        }

        if (source.FreeSpinMode != null)
        {
            target.FreeSpinModeId = source.FreeSpinMode.ModeId;
        }

        if (source.GreenMultiplier != null)
        {
            target.GreenMultiplier = source.GreenMultiplier.Multiplier;
        }

        // The red free-spin progression is built only when its jackpot progressions exist.
        if (source.RedFreeSpinData?.JackpotProgressions != null)
        {
            target.RedFreeSpinProgression = new Slot376RedFreeSpinProgressionModel(source.RedFreeSpinData.JackpotProgressions);
        }

        if (source.FirstOpenFeature != null)
        {
            target.IsFirstOpen = source.FirstOpenFeature.FirstOpen;
        }
        
        // A missing buy-bonus section maps to BuyBonusStartGameModel.Default instead of null.
        target.BuyBonusModel = source.BuyBonusFeature == null
            ? BuyBonusStartGameModel.Default
            : new BuyBonusStartGameModel
            {
                PriceMultiplier = source.BuyBonusFeature.PriceMultiplier
            };
    }
}
