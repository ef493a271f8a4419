using System.Threading;
using System.Threading.Tasks;
using Monosyne.Models;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot237.Progress.Resources;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    /// <summary>
    /// Creates the fly object that carries the progress from an icon, turned from its origin toward its target.
    /// </summary>
    public interface ISlot237FlyProgressFactory
    {
        Task<IFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin, TransformModel target, CancellationToken token);
    }
}
