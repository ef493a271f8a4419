/*
 * A pipeline step that hands the restoring of free spins to the shared free spin controller. It
 * returns the controller's task unchanged, so the pipeline awaits the restore.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293FreeSpinsRecoveryWorker : IWorker
{
	private readonly ISlot275FreeSpinController _controller;

	public Slot293FreeSpinsRecoveryWorker(ISlot275FreeSpinController controller)
	{
		_controller = controller;
	}

	public Task DoWorkAsync(CancellationToken token)
	{
		return _controller.RestoreFreeSpinsAsync(token);
	}
}
