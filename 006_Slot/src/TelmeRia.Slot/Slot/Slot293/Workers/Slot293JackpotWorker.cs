/*
 * A pipeline step that delegates the jackpot display to the jackpot controller. It returns the
 * controller's task as is, so the pipeline waits for it.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293JackpotWorker : IWorker
{
	private readonly ISlot275JackpotController _controller;

	public Slot293JackpotWorker(ISlot275JackpotController controller)
	{
		_controller = controller;
	}

	public Task DoWorkAsync(CancellationToken token)
	{
		return _controller.ShowJackpotAsync(token);
	}
}
