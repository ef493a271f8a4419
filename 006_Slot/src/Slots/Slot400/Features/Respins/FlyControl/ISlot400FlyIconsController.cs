/*
 * Collects at a grid Point asynchronously, either with a long win amount or forced, without one.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.FlyControl
{
	public interface ISlot400FlyIconsController
	{
		Task CollectAsync(long winAmount, Point position, CancellationToken token);
		Task CollectForcedAsync(Point position, CancellationToken token);
	}
}
