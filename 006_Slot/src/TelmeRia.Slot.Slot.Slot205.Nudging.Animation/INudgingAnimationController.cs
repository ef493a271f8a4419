using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot205.Nudging.Animation
{
    /// <summary>The nudge animation of a reel of slot 205 (and the slots made on it), in the given direction.</summary>
    public interface INudgingAnimationController
    {
        Task StartNudgeAnimationAsync(int reel, int direction, CancellationToken token);
    }
}
