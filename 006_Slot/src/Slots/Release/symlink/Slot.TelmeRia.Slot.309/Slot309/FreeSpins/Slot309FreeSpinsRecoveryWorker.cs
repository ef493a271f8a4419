/*
 * Restores the free-spins UI when a game starts in free-spin recovery. It always shows the
 * counter, resets it and restores the total win. A regular recovery then only restores walking
 * icons and hands back that task. A super recovery marks the restore tracker, switches to the
 * free-spins slot and fills the jackpot panel from progressive data. All super steps run
 * synchronously, so the method returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using TelmeRia.Slot.Slot.Slot309.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins;

internal class Slot309FreeSpinsRecoveryWorker : IWorker
{
    private readonly Slot309RestoreWalkingIconsController _restoreWalkingIconsController;
    private readonly IConditionProvider _conditionProvider;
    private readonly ISlotSwitcherController _switcher;
    private readonly Slot309SuperFreeSpinsRestoreTracker _restoreTracker;
    private readonly Slot309JackpotPanelController _jackpotPanelController;
    private readonly Slot309ProgressiveDataProvider _dataProvider;
    private readonly Slot286FreeSpinsCounterController _counterController;
    private readonly Slot309TotalWinController _totalWinController;

    private bool IsInSuperFreeSpinsRecovery =>
        _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsRecovery").IsSatisfied();

    public Slot309FreeSpinsRecoveryWorker(
        Slot309RestoreWalkingIconsController restoreWalkingIconsController,
        IConditionProvider conditionProvider,
        ISlotSwitcherController switcher,
        Slot309SuperFreeSpinsRestoreTracker restoreTracker,
        Slot309JackpotPanelController jackpotPanelController,
        Slot309ProgressiveDataProvider dataProvider,
        Slot286FreeSpinsCounterController counterController,
        Slot309TotalWinController totalWinController)
    {
        _restoreWalkingIconsController = restoreWalkingIconsController;
        _conditionProvider = conditionProvider;
        _switcher = switcher;
        _restoreTracker = restoreTracker;
        _jackpotPanelController = jackpotPanelController;
        _dataProvider = dataProvider;
        _counterController = counterController;
        _totalWinController = totalWinController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // These three run before the mode check, so both recovery kinds start with the counter
        // shown and reset and the total win restored.
        _counterController.SetShowState();
        _counterController.SetStartFreeSpins();
        _totalWinController.RestoreTotalWin();
        
        if (!IsInSuperFreeSpinsRecovery)
            return _restoreWalkingIconsController.RestoreWalkingIcons(token);
        // The end worker reads this flag to decide whether to reset the reels when free spins end.
        _restoreTracker.IsRestored = true;
        _switcher.SwitchToFreeSpins();
        var itemsId = _dataProvider.GetCompletedItemIds();
        var multiplierTextList = _dataProvider.GetMultiplierTextList();
        // Multipliers are applied before the captured items are marked, using lists read from the
        // same data provider.
        _jackpotPanelController.SetItemsMultiplier(multiplierTextList);
        _jackpotPanelController.SetCapturedItems(itemsId);
        return Task.CompletedTask;
    }
}
