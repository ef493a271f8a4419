/*
 * Runs the multiplier sequence: the widget appears first, then the per-scatter count-up plays
 * after it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288FreeSpinsMultipliersWorker : IWorker
{
	private readonly Slot288FreeSpinsMultiplierController _multiplierController;
	private readonly Slot288FreeSpinsMultiplierUiController _multiplierUiController;

	public Slot288FreeSpinsMultipliersWorker(
		Slot288FreeSpinsMultiplierController multiplierController,
		Slot288FreeSpinsMultiplierUiController multiplierUiController)
	{
		_multiplierController = multiplierController;
		_multiplierUiController = multiplierUiController;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		await _multiplierUiController.AppearAsync(token);
		await _multiplierController.SetMultiplierAsync(token);
	}
}
