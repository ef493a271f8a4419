/*
 * Turns a bonus purchase result into the spin model for the bought spin, using a fixed placeholder
 * reel view and no win lines. ConvertObject makes a fresh model and passes it to Map, which can
 * also fill an existing target. Map needs non-null Route and UserBalance, while a missing
 * free-spin object or mode falls back to zero.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Dto;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Providers;

public class Slot376BuyBonusSpinModelProvider : IProvider<Slot376BuyBonusDto, Slot376MaasSpinModel>
{
    private readonly IResponseProvider<Slot376MaasSpinModel> _spinModel;
    private readonly IResponseProvider<Slot376MaasStartGameModel> _startModel;

    /// <summary>
    /// Five reels of three rows, each cell set to icon id 1, used as the view for every bought
    /// spin.
    /// </summary>
    private readonly List<List<int>> _defaultViewReels = new()
    {
        new List<int> { 1, 1, 1 },
        new List<int> { 1, 1, 1 },
        new List<int> { 1, 1, 1 },
        new List<int> { 1, 1, 1 },
        new List<int> { 1, 1, 1 },
    };

    public Slot376BuyBonusSpinModelProvider(
        IResponseProvider<Slot376MaasSpinModel> spinModel,
        IResponseProvider<Slot376MaasStartGameModel> startModel)
    {
        _spinModel = spinModel;
        _startModel = startModel;
    }

    public Slot376MaasSpinModel ConvertObject(Slot376BuyBonusDto obj)
    {
        Slot376MaasSpinModel model = new();
        Map(obj, model);

        return model;
    }

    public void Map(Slot376BuyBonusDto source, Slot376MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // Every mapped model gets this same list instance, so changing one model's ViewReels
        // contents changes them for all later models too.
        target.ViewReels = _defaultViewReels;
        target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        // This is true only when free spins came back with a positive total. For example,
        // FreeSpins present with a total of 0 gives false, and a null FreeSpins gives false with
        // both counts at 0.
        target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
        target.FreeSpinModeId = source.FreeSpinMode?.ModeId ?? 0;
        // The flag is set unconditionally, because every model built here comes from a bonus
        // purchase.
        target.IsBuyBonusTriggered = true;
        target.WinLines = new List<Line>();
    }
}
