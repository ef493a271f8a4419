/*
 * Runs the closing sequence of a pick bonus round from the current spin response. It finds the
 * first jackpot id that appears at least three times among the picks and plays a match animation
 * on each of those pick buttons. It then queues and shows a jackpot popup whose value is the
 * jackpot amount times the highest multiplier on those picks, and finally animates the footer win
 * amount. The three-match search runs twice over the same picks, so the animated group and the
 * popup jackpot always agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot377.Features.BonusGame;

internal class Slot377EndBonusFlowController(
    JackpotPopupDataQueue jackpotPopupDataQueue,
    IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
    IJackpotPanelDataProvider panelDataProvider,
    IResponseProvider<Slot377MaasSpinModel> spinResponse,
    IJackpotPopupController jackpotPopupController,
    IFooterWinAmountController footerWinAmountController,
    ISlotSceneProvider slotSceneProvider,
    ISocialJackpotItemController socialJackpotController)
{
    private const int DefaultMultiplier = 1;
    private const int WinFooterAnimationDuration = 200;
    /// <summary>
    /// Number of picks that must share a jackpot id to count as a win; GroupBy keeps first-seen
    /// order, so the first qualifying id in pick order is chosen.
    /// </summary>
    private const int MatchCount = 3;
    private const string MatchAnimation = "match_{0}";
    /// <summary>
    /// Filled from the second and third underscore-separated parts of a pick Position; for example,
    /// a position "p_2_4" gives "bonus_2_4".
    /// </summary>
    private const string PickItemButtonPattern = "bonus_{0}_{1}";

    /// <summary>
    ///     Plays full ending flow of Slot377 bonus game: <br />
    ///     - plays the winning animations of the matched picks <br />
    ///     - activates popup with the jackpot info <br />
    ///     - updates win amount footer
    /// </summary>
    /// <param name="token"></param>
    public async Task PlayFlowAsync(CancellationToken token)
    {
        await PlayWiningPicksAsync(token);
        // The popup waits until every match animation has finished, because the previous await
        // completes only after all button animations do.
        await AddJackpotPopupAsync(GetJackpotWonId(), token);
        // Shows the accumulated free-spin win while a free spin sequence is active (current count
        // zero or more and total above zero); otherwise shows the single spin's win amount.
        var sumToSetInFooter = spinResponse.Current.CurrentFreeSpinCount >= 0 && spinResponse.Current.TotalFreeSpinCount > 0
            ? spinResponse.Current.FreeSpinAccumulatedWin
            : spinResponse.Current.WinAmount;
        await footerWinAmountController.SetAmountAsync(sumToSetInFooter, WinFooterAnimationDuration, token);
    }

    private Task PlayWiningPicksAsync(CancellationToken token)
    {
        if (spinResponse.Current.PickBonusGame == null || spinResponse.Current.PickBonusGame.Picks.IsNullOrEmpty())
        {
            return Task.CompletedTask;
        }

        var itemToWin = spinResponse.Current.PickBonusGame.Picks
            .GroupBy(p => p.JackpotId)
            .FirstOrDefault(g => g.Count() >= MatchCount);

        // When no jackpot id reaches three picks, no animation plays and the flow goes straight on
        // to the popup.
        if (itemToWin == null)
        {
            return Task.CompletedTask;
        }

        var winAnimations = new List<Task>();
        foreach (var pick in itemToWin)
        {
            var itemIndexInPattern = pick.Position.Split('_');
            var button = slotSceneProvider.SlotScene.FindById<ButtonNode>(string.Format(PickItemButtonPattern, itemIndexInPattern[1], itemIndexInPattern[2]));
            // The event name uses the lowercased jackpot type name, so a match on a type named X
            // posts "match_x".
            var jackpotNameLowerCase = GetNamedJackpotType(pick.JackpotId).ToString().ToLower();
            winAnimations.Add(
                button.PostStateMachineEventAsync(string.Format(MatchAnimation, jackpotNameLowerCase), token).WithCancellation(token)
            );
        }
        // The animations run concurrently, and the combined task completes once all of them have
        // ended.
        return Task.WhenAll(winAnimations);
    }

    private async Task AddJackpotPopupAsync(int jackpotId, CancellationToken token)
    {
        var multiplier = GetMultiplier(jackpotId);
        // For example, a panel amount of 5000 with a multiplier of 3 gives a popup value of 15000.
        var value = GetJackpotValue(jackpotId) * multiplier;
        var jackpotInfo = new JackpotPopupDto(jackpotId, multiplier, value);
        jackpotPopupDataQueue.Put(jackpotInfo);
        // A social jackpot plays its own win animation with the same value before the shared popup
        // appears.
        if (GetNamedJackpotType(jackpotId) == NamedJackpot.SOCIALJACKPOT)
        {
            await socialJackpotController.PlayCurrentWinAsync(value, token).WithCancellation(token);
        }
        await jackpotPopupController.ShowPopupAsync(token);
    }

    private long GetJackpotValue(int jackpotId)
    {
        var jackpotType = GetNamedJackpotType(jackpotId);
        if (jackpotType != NamedJackpot.SOCIALJACKPOT)
        {
            return panelDataProvider.GetDataForType(jackpotType).Amount;
        }

        var jackpotWin = spinResponse.Current.SocialJackpot?.JackpotWin;
        // The social jackpot value comes from the spin response and is floored to whole units, so
        // 1234.9 becomes 1234; a missing value gives 0.
        return (long)Math.Floor(jackpotWin ?? 0L);
    }

    private NamedJackpot GetNamedJackpotType(int jackpotId)
    {
        // Reverse lookup from id to type; First throws InvalidOperationException when no entry in
        // the mapping has this id.
        var typeIdPair = typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId);
        return typeIdPair.Key;
    }

    private int GetJackpotWonId()
    {
        if (spinResponse.Current.PickBonusGame == null || spinResponse.Current.PickBonusGame.Picks.IsNullOrEmpty())
        {
            return -1;
        }

        var itemToWin = spinResponse.Current.PickBonusGame.Picks
            .GroupBy(p => p.JackpotId)
            .FirstOrDefault(g => g.Count() >= MatchCount);
        // The null-forgiving operators assume that a group with three matching picks exists.
        return itemToWin!.FirstOrDefault()!.JackpotId;
    }

    private int GetMultiplier(int jackpotId)
    {
        if (spinResponse.Current?.PickBonusGame == null || 
            spinResponse.Current.PickBonusGame.Picks.IsNullOrEmpty() ||
            spinResponse.Current.PickBonusGame.Multipliers.IsNullOrEmpty())
        {
            return DefaultMultiplier;
        }
        
        var wonBonusGamePicks = spinResponse.Current.PickBonusGame;
        // Collects every pick with this jackpot id, including any beyond the three needed, as
        // candidate multiplier positions.
        var positions = wonBonusGamePicks.Picks
            .Where(p => p.JackpotId == jackpotId)
            .Select(p => p.Position)
            .ToList();
        if (positions.IsNullOrEmpty())
        {
            return DefaultMultiplier;
        }
        
        var itemsWithMultipliers = wonBonusGamePicks.Multipliers
            .FindAll(m => positions.IndexOf(m.Position) != -1);
        
        // The highest multiplier among the matched positions applies, so multipliers 2 and 5 give
        // 5; if no position has a multiplier, the result is 1.
        return itemsWithMultipliers.IsNullOrEmpty() 
            ? DefaultMultiplier 
            : 
            itemsWithMultipliers.Max(m => m.Multiplier);

    }
}
