/*
 * Worker step that shows positioned items by delegating to the Slot280 positioned item controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.Frame;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Workers;

[UsedImplicitly]
public class Slot288ExpandedIconWorker : IWorker
{
	private readonly Slot280PositionedItemController _positionedItemController;

	public Slot288ExpandedIconWorker(Slot280PositionedItemController positionedItemController)
	{
		_positionedItemController = positionedItemController;
	}

	public Task DoWorkAsync(CancellationToken token)
	{
		return _positionedItemController.ShowAsync(token);
	}
}
