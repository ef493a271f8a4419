/*
 * Routes respin popups to dedicated controllers. Start and end popups go to shared respin popup
 * controllers. Full-board popups are picked by a state string and shown through one of three
 * auto-close controllers. Each method returns the chosen controller's task, so callers await the
 * popup itself, and cancellation travels through the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.Multiplier;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.PrizesIncrease;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.RemainingSpins;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333ReSpinPopupController : ISlot326ReSpinPopupController
{
    /// <summary>
    /// These are matched against the state passed to ShowFullBoardPopupAsync and must equal the
    /// caller's strings exactly, since switch matching on strings is ordinal and case-sensitive.
    /// </summary>
    private const string GridFilled = "grid_filled";
    private const string GridFilledResetDoublePrizeState = "grid_reset_1_2";
    private const string GridFilledResetNormalPrizeState = "grid_reset_3";

    private readonly IReSpinsStartPopupController _startPopupController;
    private readonly IReSpinsEndPopupController _endPopupController;
    private readonly Slot333DefaultAutoCloseController<Slot333PrizesIncreasePopup> _prizesIncreaseController;
    private readonly Slot333DefaultAutoCloseController<Slot333MultiplierPopup> _multiplierController;
    private readonly Slot333DefaultAutoCloseController<Slot333RemainingSpinsPopup> _remainingSpinsController;

    public Slot333ReSpinPopupController(
        IReSpinsStartPopupController startPopupController,
        IReSpinsEndPopupController endPopupController,
        Slot333DefaultAutoCloseController<Slot333PrizesIncreasePopup> prizesIncreaseController,
        Slot333DefaultAutoCloseController<Slot333MultiplierPopup> multiplierController,
        Slot333DefaultAutoCloseController<Slot333RemainingSpinsPopup> remainingSpinsController)
    {
        _startPopupController = startPopupController;
        _endPopupController = endPopupController;
        _prizesIncreaseController = prizesIncreaseController;
        _multiplierController = multiplierController;
        _remainingSpinsController = remainingSpinsController;
    }

    public Task ShowStartPopupAsync(CancellationToken token)
    {
        return _startPopupController.ShowPopupAsync(token);
    }

    public Task ShowEndPopupAsync(CancellationToken token)
    {
        return _endPopupController.ShowPopupAsync(token);
    }

    /// <summary>
    /// grid_filled shows the multiplier popup, grid_reset_1_2 the prizes increase popup and
    /// grid_reset_3 the remaining spins popup. Any other state, including null, yields an already
    /// completed task, so awaiting callers continue without a popup.
    /// </summary>
    public Task ShowFullBoardPopupAsync(string state, CancellationToken token)
    {
        return state switch
        {
            GridFilled => _multiplierController.ShowPopupAsync(token),
            GridFilledResetDoublePrizeState => _prizesIncreaseController.ShowPopupAsync(token),
            GridFilledResetNormalPrizeState => _remainingSpinsController.ShowPopupAsync(token),
            _ => Task.CompletedTask
        };
    }
}
