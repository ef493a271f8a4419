/*
 * Applies the result of the wheel minigame to the shared spin and start-game responses, so the
 * slot flow that follows sees it. ProcessResult first plays the wilds animation when the wheel
 * landed on a WILDS sector and waits for it to finish, then calls UpdateResponse. The wilds path
 * splits the response's wild position strings into one to three random groups. It turns each
 * string into a [row, column] pair and hands the groups to Slot370WildsController. UpdateResponse
 * then writes the route, free-spin counters, balance, win amount, scatter type, win lines, win
 * type and any communal jackpot into the current response objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.SlotGame.Balance;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Slot.Slot370.Wheel.Wilds;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot370.Wheel;

public class Slot370WheelGameResultProcessor
{
    /// <summary>
    /// Scatter type written for every prize that is not free spins, and for a free-spins prize won
    /// while already in free spins.
    /// </summary>
    private const string PayingScatterType = "PAYING";

    private readonly Slot370WheelConfig _wheelConfig;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IResponseProvider<Slot370MaasSpinModel> _slotResponseProvider;
    private readonly IRequestRouteService _requestRouteService;
    private readonly IGameSession _session;
    private readonly Slot370WildsController _wildsController;
    private readonly WinLinesProvider _winLinesProvider;
    private readonly ISlotStateProvider _slotStateProvider;
    private readonly IFooterFreeSpinsTotalWinController _totalWinController;
    private readonly ISpinStopFooter _footer;
    private readonly IResponseProvider<Slot370MaasStartGameModel> _startGameResponseProvider;
    private readonly SlotBalanceController _balanceController;
    private readonly ICondition _isStartGame;
    private readonly ICondition _isStartFreeSpins;
    private readonly IRawResponseProcessor _rawResponseProcessor;

    public Slot370WheelGameResultProcessor(
        Slot370WheelConfig wheelConfig,
        IResponseProvider<SpinResponse> responseProvider,
        IRequestRouteService requestRouteService,
        IGameSession session,
        Slot370WildsController wildsController,
        WinLinesProvider winLinesProvider,
        ISlotStateProvider slotStateProvider,
        IFooterFreeSpinsTotalWinController totalWinController,
        ISpinStopFooter footer,
        IResponseProvider<Slot370MaasStartGameModel> startGameResponseProvider,
        IResponseProvider<Slot370MaasSpinModel> slotResponseProvider,
        SlotBalanceController balanceController,
        IConditionProvider conditionProvider,
        IRawResponseProcessor rawResponseProcessor
    )
    {
        _wheelConfig = wheelConfig;
        _responseProvider = responseProvider;
        _requestRouteService = requestRouteService;
        _session = session;
        _wildsController = wildsController;
        _winLinesProvider = winLinesProvider;
        _slotStateProvider = slotStateProvider;
        _totalWinController = totalWinController;
        _footer = footer;
        _startGameResponseProvider = startGameResponseProvider;
        _slotResponseProvider = slotResponseProvider;
        _balanceController = balanceController;
        _rawResponseProcessor = rawResponseProcessor;

        // Both conditions are fetched once here: IS_START_GAME shifts row indices in
        // ConvertPositions, and START_FS_POPUP decides whether the footer shows the win in
        // UpdateResponse.
        _isStartGame = conditionProvider.GetCondition<ICondition>("IS_START_GAME");
        _isStartFreeSpins = conditionProvider.GetCondition<ICondition>("START_FS_POPUP");
    }

    public async Task ProcessResult(Slot370MaasMinigameResponse response, CancellationToken token)
    {
        if (response.WheelPrize.PrizeType == Slot370WheelSectorType.WILDS)
        {
            // Awaited so the wilds finish animating before the responses are updated.
            await PlayWildsSequence(response, token);
        }

        UpdateResponse(response);
    }

    /// <summary>
    /// The number of groups depends on the number of wilds: up to 2 gives one group, 3 to 5 gives
    /// one or two with equal odds, and more than 5 gives two or three. For example, 6 wilds with
    /// count 3 are split in order into three non-empty groups keyed 1, 2 and 3, and the key is the
    /// group's play order.
    /// </summary>
    private Task PlayWildsSequence(Slot370MaasMinigameResponse response, CancellationToken token)
    {
        
        // This is the response's own list, and ExtractItems removes entries from it, so it is
        // empty after a multi-group split.
        var wildsPositions = response.WildsReplacement.WildsPosition;
        var count = 0;
        Dictionary<int,List<List<int>>> convertedPositions = new Dictionary<int, List<List<int>>>();

        if (wildsPositions.Count <= 2)
        {
            // Also covers zero wilds, which yields a single empty group.
            count = 1;
        }

        if (wildsPositions.Count >= 3 && wildsPositions.Count <= 5)
        {
            count = GetRandom(0.5) ? 1 : 2;
        }

        if (wildsPositions.Count > 5)
        {
            count = GetRandom(0.5) ? 2 : 3;
        }

        if (count == 1)
        {
            List<List<int>> convertedPosition = ConvertPositions(wildsPositions);
            convertedPositions.Add(1, convertedPosition);
        }

        if (count >=2 )
        {
            for (var i = 1; i <= count; i++ )
            {
                var minItems = 1;
                // Leaves at least one item for each later group. With 6 wilds and count 3, group 1
                // may take 1 to 4. Count shrinks after each extraction, so if 2 remain, group 2
                // may take only 1.
                var maxItems = System.Math.Min(wildsPositions.Count - (count - i), wildsPositions.Count);
                // The last group takes everything left, whatever the random size.
                List<string> items = ExtractItems(wildsPositions, minItems, maxItems, i == count);


                List<List<int>> convertedPosition = ConvertPositions(items);
                convertedPositions.Add(i, convertedPosition);
            }
        }

        return _wildsController.PlayWildsAddedAnimAsync(convertedPositions, token);
    }


    /// <summary>
    /// Takes a random number of items, from minItems to maxItems inclusive, off the front of the
    /// list, or the whole list when takeAll is set, and removes them from the caller's list.
    /// </summary>
    List<String> ExtractItems(List<string> list, int minItems, int maxItems, bool takeAll)
    {
        Random random = new Random();
        int itemCount = random.Next(minItems, maxItems + 1);
        itemCount = takeAll ? list.Count : itemCount;
        // Дбаємо, щоб бралися елементи по порядку
        var extracted = list.GetRange(0, itemCount);
        // The removal is what makes the next call start from the first unused position.
        list.RemoveRange(0, itemCount);
        return extracted;
    }

    /// <summary>
    /// Writes the minigame outcome into the current SpinResponse and start-game model. Both
    /// branches below set the route, the current and total free spins, the FreeSpin block and the
    /// bonus-finished flag.
    /// </summary>
    private void UpdateResponse(Slot370MaasMinigameResponse response)
    {
        var freeSpinSkuWin = new Slot370FreeSpinSkuDto(response);
        if (freeSpinSkuWin.NextSkuReward != null || freeSpinSkuWin.FinishedSkuReward != null)
        {
            // Passed to the raw response processor on the DTO's next route only when the DTO
            // carries a next or finished sku reward.
            _rawResponseProcessor.ProcessResponse(freeSpinSkuWin.Route.Next, freeSpinSkuWin);
        }

        // A sku reward forces the next request to be a spin and resets the current free spins to
        // zero.
        if (response.NextSkuReward != null)
        {
            _requestRouteService.PushNext("spin");
            _responseProvider.Current.CurrentFreeSpins = 0;
            // The total is zeroed in the FTD_WIN_POPUP and START_BUY_BONUS slot states, as checked
            // by SlotSate.
            _responseProvider.Current.TotalFreeSpins = SlotSate() ? 0 : response.FreeSpins.TotalFreeSpinAmount;
            _responseProvider.Current.FreeSpins = new FreeSpin
            {
                Count = 0,
                IsBegin = response.FreeSpins.CurrentFreeSpinAmount == response.FreeSpins.TotalFreeSpinAmount
            };
            // CurrentFreeSpins was just set to 0, so this flag is true exactly when the response's
            // total free spin amount is positive.
            _startGameResponseProvider.Current.IsFreeSpinsFinishedInBonusGame = _responseProvider.Current.CurrentFreeSpins == 0 && response.FreeSpins.TotalFreeSpinAmount > 0;
        }
        else
        {
            // Without a sku reward, the server's route and counters are copied as given. IsBegin
            // is true when current equals total, for example 10 of 10.
            _requestRouteService.PushNext(response.Route.Next);
            _responseProvider.Current.CurrentFreeSpins = response.FreeSpins.CurrentFreeSpinAmount;
            _responseProvider.Current.TotalFreeSpins = response.FreeSpins.TotalFreeSpinAmount;
            _responseProvider.Current.FreeSpins = new FreeSpin
            {
                Count = response.FreeSpins.CurrentFreeSpinAmount,
                IsBegin = response.FreeSpins.CurrentFreeSpinAmount == response.FreeSpins.TotalFreeSpinAmount
            };
            _startGameResponseProvider.Current.IsFreeSpinsFinishedInBonusGame = response.FreeSpins.CurrentFreeSpinAmount == 0 && response.FreeSpins.TotalFreeSpinAmount > 0;
        }

        // The balance is pushed only when the server sent one above zero, and the win amount goes
        // to the balance controller along with it.
        if (response.UserBalance != null && response.UserBalance.BalanceInCoins > 0)
        {
            _session.ServerBalance.Update(response.UserBalance.BalanceInCoins);
            _balanceController.UpdateBalance(response.WinInfo.WinAmount);
        }


        _responseProvider.Current.WinAmount = response.WinInfo.WinAmount;

        // The accumulated win is shown only while a free-spin total exists, and the current amount
        // must not be negative.
        if (response.AccumulatedWin != null && response.FreeSpins.CurrentFreeSpinAmount >= 0 && response.FreeSpins.TotalFreeSpinAmount > 0)
        {
            _responseProvider.Current.FreeSpinsAmount = response.AccumulatedWin.Value;
            _totalWinController.StartDigitAnimation(response.AccumulatedWin.Value);
        }

        if (response.WheelPrize.PrizeType  == Slot370WheelSectorType.FREE_SPINS)
        {
            // The footer shows the win only when the start-free-spins popup condition holds.
            if (_isStartFreeSpins.IsSatisfied())
            {
                _footer.SetWin(_responseProvider.Current.WinAmount);
            }
            // Inside free spins, a free-spins prize is reported as a paying scatter. Otherwise the
            // sector type itself becomes the scatter type.
            _responseProvider.Current.ScatterType = _slotStateProvider.IsFreespins ? PayingScatterType : Slot370WheelSectorType.FREE_SPINS;
            _responseProvider.Current.IsScatter = true;
        }
        else
        {
            _responseProvider.Current.ScatterType = PayingScatterType;
        }

        if (response.Combinations != null)
        {
            // ReelCount is set on the response before conversion, so the win lines are built for
            // five reels.
            response.Combinations.ReelCount = 5;
            _responseProvider.Current.WinLines = _winLinesProvider.ConvertObject(response.Combinations);
        }

        // Parsed with ExtraWinType.MIN passed as the default.
        _responseProvider.Current.WinType = response.WinType.WinType.ParseValuedEnum(ExtraWinType.MIN, true);

        if (response.SocialJackpot != null)
        {
            var jackpot = new SocialJackpotFeatureItem
            {
                JackpotWin = response.SocialJackpot.SocialJackpots[0].JackpotWin
            };
            _responseProvider.Current.Features.Add(new FeatureMessage()
            {
                TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                Values = new List<object>
                {
                    jackpot
                }
            });
        }

        // Taken from the response even when a sku reward pushed "spin" to the route service above,
        // so the two can differ.
        _startGameResponseProvider.Current.NextRoute = response.Route.Next;

    }

    /// <summary>
    /// True in the FTD_WIN_POPUP and START_BUY_BONUS slot states, where a sku reward leaves the
    /// total free spins at zero.
    /// </summary>
    private bool SlotSate()
    {
        return _slotStateProvider.State == SlotState.FTD_WIN_POPUP || _slotStateProvider.State == SlotState.START_BUY_BONUS;
    }

    /// <summary>
    /// Reads the column from the character at index 2 and the row from index 4 of each string, so
    /// each must hold a single digit there. The pair is returned as [row + offset, column]. With
    /// IS_START_GAME satisfied the offset is 1, so characters '3' and '1' give [2, 3].
    /// </summary>
    private List<List<int>> ConvertPositions(List<string> items)
    {
        List<List<int>> convertedPositions = new List<List<int>>();
        var offset = _isStartGame.IsSatisfied() ? 1 : 0;
        for (int i = 0; i < items.Count; i++)
        {
            var parts = items[i].ToCharArray();
       
            int x = int.Parse(parts[2].ToString());
            int y = int.Parse(parts[4].ToString());

            convertedPositions.Add(new List<int> { y + offset, x });
        }

        return convertedPositions;
    }

    /// <summary>
    /// Returns true with the given probability, so 0.5 is a coin flip.
    /// </summary>
    private bool GetRandom(double percent)
    {
        Random random = new Random();
        return random.NextDouble() < percent;
    }
}
