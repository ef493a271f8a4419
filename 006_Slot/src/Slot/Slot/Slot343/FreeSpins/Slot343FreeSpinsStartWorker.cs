using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;

/// <summary>
/// Plays the entry into free spins. It awaits the spin-progress update, the scatter win-line
/// action, the scatter game and the creation of the walking icons, one after another. Only then
/// does it show the counter, reset the footer total and switch the background. Because each step is
/// awaited in order, the counter and background change only after the scatter sequence has finished
/// or the token has ended it.
/// </summary>
internal class Slot343FreeSpinsStartWorker : IWorker
{
    protected readonly Slot261ScatterGameController _controller;
    protected readonly IWalkingIconsController _iconsController;
    protected readonly WinLineActionFactory _actionFactory;
    protected readonly IFramePulse _framePulse;
    protected readonly Slot286FreeSpinsCounterController _counterController;
    protected readonly ISlot261SpinProgressController _spinProgressController;
    protected readonly IFooterWithTotalWin _footer;
    protected readonly Slot343CustomBackgroundController _backgroundController;
    
    public Slot343FreeSpinsStartWorker(
        Slot261ScatterGameController controller,
        IWalkingIconsController iconsController, 
        WinLineActionFactory actionFactory, 
        IFramePulse framePulse, Slot286FreeSpinsCounterController counterController,
        ISlot261SpinProgressController spinProgressController,
        IFooterWithTotalWin footer, 
        Slot343CustomBackgroundController backgroundController)
    {
        _controller = controller;
        _iconsController = iconsController;
        _actionFactory = actionFactory;
        _framePulse = framePulse;
        _counterController = counterController;
        _spinProgressController = spinProgressController;
        _footer = footer;
        _backgroundController = backgroundController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // The true flag is passed through to the progress controller, and its meaning is defined
        // there.
        await _spinProgressController.UpdateStateAsync(token, true);
        await  _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.ScatterGameFreeSpins),  token);
        await _controller.PlayAsync(token);
        await _iconsController.CreateIconsAsync(token);
        _counterController.SetShowState();
        _counterController.SetStartFreeSpins();
        // A fresh session starts its footer total at zero. The recovery worker instead restores
        // the amount from the response.
        _footer.TotalWinText.TextRenderer.Text = "0";
        _backgroundController.ChangeToFS();
    }
}
