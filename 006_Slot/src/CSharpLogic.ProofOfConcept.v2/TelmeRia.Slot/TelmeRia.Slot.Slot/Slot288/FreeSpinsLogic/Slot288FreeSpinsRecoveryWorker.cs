/*
 * Runs synchronously; the returned task is already complete when the controller has set the text
 * and turned the widget on.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

/// <summary>
/// Recovery worker that restores the free spins multiplier
/// </summary>
public class Slot288FreeSpinsRecoveryWorker : IWorker
{
	private readonly Slot288FreeSpinsMultiplierController _multiplierController;

	public Slot288FreeSpinsRecoveryWorker(Slot288FreeSpinsMultiplierController multiplierController)
	{
		_multiplierController = multiplierController;
	}

	public Task DoWorkAsync(CancellationToken token)
	{
		_multiplierController.Recover();
		return Task.CompletedTask;
	}
}
