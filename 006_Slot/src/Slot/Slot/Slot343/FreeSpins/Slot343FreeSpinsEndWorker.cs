/*
 * Ends free spins and returns the machine to regular play. The coins digit animation is started
 * first, and the end popup is then awaited. After that, the free-spins amount is broadcast as a
 * Win message and the walking icons are removed. If a super free spins session was restored,
 * random reels are set. The slot is then switched to regular mode, the background is changed, and
 * the drawn win lines are cleared. The order matters because the win and the teardown happen only
 * after the player has seen the popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using Slots.Common;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;

public class Slot343FreeSpinsEndWorker : IWorker
{
    private readonly IFreeSpinEndPopupController _fsController;
    private readonly IReelsLinesObject _linesRenderer;
    private readonly IWalkingIconsController _iconsController;
    private readonly Slot309SuperFreeSpinsRestoreTracker _restoreTracker;
    private readonly Slot309RandomReelsSetter _reelsSetter;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IEventAggregator _eventAggregator;
    private readonly Slot343CustomBackgroundController _backgroundController;
    private readonly ISlotSwitcherController _switcher;
    private readonly Slot343TotalWinController _totalWinController;
  
    public Slot343FreeSpinsEndWorker(
        IFreeSpinEndPopupController fsController,
        IReelsLinesObject linesRenderer,
        IWalkingIconsController iconsController,
        Slot309SuperFreeSpinsRestoreTracker restoreTracker,
        Slot309RandomReelsSetter reelsSetter, 
        IResponseProvider<SpinResponse> responseProvider,
        Slot343TotalWinController totalWinController,
        IEventAggregator eventAggregator,
        Slot343CustomBackgroundController backgroundController,
        ISlotSwitcherController switcher)
    {
        _fsController = fsController;
        _linesRenderer = linesRenderer;
        _iconsController = iconsController;
        _restoreTracker = restoreTracker;
        _reelsSetter = reelsSetter;
        _responseProvider = responseProvider;
        _totalWinController = totalWinController;
        _eventAggregator = eventAggregator;
        _backgroundController = backgroundController;
        _switcher = switcher;

    }

    public async Task DoWorkAsync(CancellationToken token)
    {              
        // This is not awaited, so the footer total animates while the popup is on screen.
        _totalWinController.StartCoinsDigitAnimationAsync(token);
        await _fsController.ShowPopupAsync(token);
        // The same amount fills both Win fields. Any fractional part is truncated by the cast to
        // long.
        long totalWin = (long)_responseProvider.Current.FreeSpinsAmount;
        _eventAggregator.SendMessage(new Win(totalWin,totalWin));
            
        _iconsController.RemoveIcons();
            
        // The reels are reset only for a restored session, so a normal session leaves the reels as
        // the last spin drew them.
        if (_restoreTracker.IsRestored)
        {
            _reelsSetter.SetReels();
        }

        _switcher.SwitchToRegular();
        _backgroundController.ChangeToRegular();
            
        // The lines are cleared last, after the mode and background switch, so no line from free
        // spins carries over into regular play.
        _linesRenderer.DrawableLines.Clear();
    }
}
