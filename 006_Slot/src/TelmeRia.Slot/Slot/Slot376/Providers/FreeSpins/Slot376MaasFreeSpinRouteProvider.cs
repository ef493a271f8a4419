/*
 * Maps a free-spin server response onto the spin model used by the rest of the game. Route, game
 * field, win info and win type are read without null checks, and the counters fall back to zero
 * when their sections are absent. Every other section is copied or converted only when it is
 * present. Mystery icon replacements are written into the view reels before win lines are built.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Items;
using TelmeRia.Slot.Slot.Slot376.Providers.MysteryReplacement;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins;

public class Slot376MaasFreeSpinRouteProvider : IProvider<Slot376MaasFreeSpinResponse, Slot376MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;
    private readonly ISlot376MysteryIconProvider _mysteryIconProvider;
    private readonly ISlot376ViewReelsModifier _viewReelsModifier;
    private readonly Slot366ProgressStateProvider _progressStateProvider;
    private readonly Slot366ProgressUpdateProvider _progressUpdateProvider;
    private readonly ISlot376RedFreeSpinJackpotItemsProvider _jackpotsProvider;

    public Slot376MaasFreeSpinRouteProvider(ViewReelsProvider reelsProvider, 
        WinLinesProvider winLinesProvider, 
        ISlot376MysteryIconProvider mysteryIconProvider, 
        ISlot376ViewReelsModifier viewReelsModifier, 
        Slot366ProgressStateProvider progressStateProvider, 
        Slot366ProgressUpdateProvider progressUpdateProvider, 
        ISlot376RedFreeSpinJackpotItemsProvider jackpotsProvider)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
        _mysteryIconProvider = mysteryIconProvider;
        _viewReelsModifier = viewReelsModifier;
        _progressStateProvider = progressStateProvider;
        _progressUpdateProvider = progressUpdateProvider;
        _jackpotsProvider = jackpotsProvider;
    }

    public Slot376MaasSpinModel ConvertObject(Slot376MaasFreeSpinResponse obj)
    {
        Slot376MaasSpinModel model = new();
        // The mapping always goes into a fresh model, so any fields that Map skips keep the
        // model's defaults.
        Map(obj, model);
        return model;
    }

    public void Map(Slot376MaasFreeSpinResponse source, Slot376MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // The converted field is transposed here, and later steps (the reel count for win lines
        // and the mystery icon positions) work on the transposed grid.
        target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
        target.WinAmount = source.WinInfo.WinAmount;
        target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
        
        // Absent sections become zero, so a response without FreeSpins gives current and total
        // counts of 0 instead of failing.
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

        // Starts as an empty list so the model never carries null win lines when the response has
        // no combinations.
        target.WinLines = new List<Line>();
        target.SocialJackpot = source.SocialJackpot;
        
        if (source.MysteryIcon != null)
        {
            target.MysteryIconReplacements = _mysteryIconProvider.Convert(source.MysteryIcon);
            // Replacements are written into the view reels before win lines are converted; false
            // is passed here, while the base-spin mapper passes true for the same call.
            _viewReelsModifier.UpdateViewReels(target.ViewReels, target.MysteryIconReplacements.MysteryIconReplacements, false);
        }
        
        if(source.Combinations != null)
        {
            // Sets the reel count on the response DTO itself, using the outer size of the
            // transposed grid, before the win line converter reads it.
            source.Combinations.ReelCount = target.ViewReels.Count;
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
        }
        
        if(source.UserBalance != null)
        {
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }
        
        if(source.FreeSpinMode != null)
        {
            target.FreeSpinModeId = source.FreeSpinMode.ModeId;
        }
        
        if (source.WildReelsByBet != null)
        {
            target.WildReelsByBet = source.WildReelsByBet;
        }

        // Both the full state and the update are built from the same progressions data; the spin
        // response mapper later prefers the state.
        if(source.Progressions != null)
        {
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
        }
        
        if(source.GreenMultiplier != null)
        {
            target.GreenMultiplier = source.GreenMultiplier.Multiplier;
        }

        // Positions and progressions are checked separately, so a red free-spin block may fill
        // either, both or neither.
        if (source.RedFreeSpinData != null)
        {
            if(source.RedFreeSpinData.PositionsToJackpotIds != null)
            {
                target.RedFreeSpinJackpots = _jackpotsProvider.Convert(source.RedFreeSpinData.PositionsToJackpotIds);
            }

            if(source.RedFreeSpinData.JackpotProgressions != null)
            {
                target.RedFreeSpinProgression =  new(source.RedFreeSpinData.JackpotProgressions);
            }
        }

        if (source.FsRetrigger != null)
        {
            target.FreeSpinRetrigger = source.FsRetrigger;
        }
    }
}
