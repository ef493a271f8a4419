/*
 * Asynchronously creates a coins fly object for an icon from an origin transform and a target
 * transform; the token lets callers cancel the creation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot326.Resources;
using Monosyne.Models;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    /// <summary>
    /// Slot326 fly progress factory.
    /// </summary>
    public interface ISlot326FlyProgressFactory
    {
        Task<ISlot326CoinsFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin,
            TransformModel target, CancellationToken token);
    }
}
