using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    /// <summary>Flies a progress object from an icon on the reels to a target node.</summary>
    public interface ISlot237FlyProgressProcessor
    {
        Task MoveProgressToAsync(IconIndex icon, AbstractNode target, CancellationToken token);
    }
}
