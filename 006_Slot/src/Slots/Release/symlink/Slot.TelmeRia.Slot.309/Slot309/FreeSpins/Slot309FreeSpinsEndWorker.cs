/*
 * Closes a free-spins session and is registered in the module as the controller for the
 * EndOfFreeSpins state. It first shows the final win presentation, which is either line wins or
 * the progressive and jackpot sequence in super mode. It then awaits the end popup and publishes a
 * Win message built from the response's free-spins amount. After that it removes walking icons,
 * switches back to the regular slot and resets the reels if the session came from a super
 * recovery. Drawable lines are cleared last, after the reels are set.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Jackpot;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins;

public class Slot309FreeSpinsEndWorker : IWorker
{
    private readonly IFreeSpinEndPopupController _fsController;
    private readonly IReelsLinesObject _linesRenderer;
    private readonly IWalkingIconsController _iconsController;
    private readonly ISlotSwitcherController _switcher;
    private readonly Slot309SuperFreeSpinsRestoreTracker _restoreTracker;
    private readonly Slot309RandomReelsSetter _reelsSetter;
    private readonly WinLineActionFactory _actionFactory;
    private readonly IFramePulse _framePulse;
    private readonly IConditionProvider _conditionProvider;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot309JackpotWinController _jackpotWinControllers;
    private readonly Slot309ProgressiveController _progressiveController;
    private readonly Slot309TotalWinController _totalWinController;
    private readonly IEventAggregator _eventAggregator;
    private readonly Slot261GlobalProgressController _progressController;
    private readonly Slot309ProgressConfig _config;
    private bool IsInSuperFreeSpins =>
        _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsSuperFreeSpins")
            .IsSatisfied(_responseProvider.Current, _responseProvider.Previous);

    public Slot309FreeSpinsEndWorker(IFreeSpinEndPopupController fsController,
        IReelsLinesObject linesRenderer,
        IWalkingIconsController iconsController,
        ISlotSwitcherController switcher,
        Slot309SuperFreeSpinsRestoreTracker restoreTracker,
        Slot309RandomReelsSetter reelsSetter,
        WinLineActionFactory actionFactory,
        IFramePulse framePulse,
        IConditionProvider conditionProvider,
        IResponseProvider<SpinResponse> responseProvider,
        Slot309JackpotWinController jackpotWinControllers,
        Slot309ProgressiveController progressiveController,
        Slot309TotalWinController totalWinController,
        IEventAggregator eventAggregator,
        Slot261GlobalProgressController progressController,
        Slot309ProgressConfig config)
    {
        _fsController = fsController;
        _linesRenderer = linesRenderer;
        _iconsController = iconsController;
        _switcher = switcher;
        _restoreTracker = restoreTracker;
        _reelsSetter = reelsSetter;
        _actionFactory = actionFactory;
        _framePulse = framePulse;
        _conditionProvider = conditionProvider;
        _responseProvider = responseProvider;
        _jackpotWinControllers = jackpotWinControllers;
        _progressiveController = progressiveController;
        _totalWinController = totalWinController;
        _eventAggregator = eventAggregator;
        _progressController = progressController;
        _config = config;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // Started without awaiting, so the coin digits count in both branches while the rest of
        // the method proceeds.
        _ = _totalWinController.StartCoinsDigitAnimationAsync(token);

        if (!IsInSuperFreeSpins)
        {
            await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.Line), token);
        }
        else
        {
            // The captured state is awaited before the jackpot popup, while the jackpot digit
            // animation is left running in the background during the popup.
            await _progressiveController.ShowCapturedStateAsync(token);
            _ = _totalWinController.StartJackpotDigitAnimationAsync(token);
            await _jackpotWinControllers.ShowJackpotPopupAsync(token);
            // Reads the additional progressive from the current response once the popup has
            // closed, and pushes its size to the global progress with the progress value set to
            // zero.
            var progressiveDtoAfterGame = _responseProvider.Current.GetProgressiveState(_config.AdditionalProgressiveId);
            _progressController.SetProgress(0, progressiveDtoAfterGame.progressiveSize);
        }
        
        // Reached on both paths, so the end popup always follows the win presentation.
        await _fsController.ShowPopupAsync(token);
        
        // The cast to long drops any fractional part, so an amount of 12.7 is sent as 12, and the
        // same value fills both arguments of the message.
        long winSum = (long)_responseProvider.Current.FreeSpinsAmount;
        _eventAggregator.SendMessage(new Win(winSum, winSum));
        
        _iconsController.RemoveIcons();
        _switcher.SwitchToRegular();
        
        // IsRestored is set by the recovery worker only when a super free spins session is
        // recovered, so reels are reset only for sessions that started from recovery.
        if (_restoreTracker.IsRestored)
            _reelsSetter.SetReels();
        
        _linesRenderer.DrawableLines.Clear();
    }
}
