/*
 * Ends free spins by clearing the drawn win lines, hiding the multiplier display and then showing
 * the end popup, one step after the other.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

public class Slot288FreeSpinsEndWorker : IWorker
{
	private readonly Slot288FreeSpinsMultiplierUiController _freeSpinsMultiplierUiController;
	private readonly IFreeSpinEndPopupController _freeSpinsEndController;
	private readonly IReelsLinesObject _lineRenderer;

	public Slot288FreeSpinsEndWorker(
		Slot288FreeSpinsMultiplierUiController freeSpinsMultiplierUiController,
		IFreeSpinEndPopupController freeSpinsEndController,
		IReelsLinesObject lineRenderer)
	{
		_freeSpinsMultiplierUiController = freeSpinsMultiplierUiController;
		_freeSpinsEndController = freeSpinsEndController;
		_lineRenderer = lineRenderer;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		_lineRenderer.DrawableLines.Clear();
		// The popup waits until the multiplier hide animation has finished.
		await _freeSpinsMultiplierUiController.HideAsync(token);
		await _freeSpinsEndController.ShowPopupAsync(token);
	}
}
