/*
 * Plays the bonus button animation asynchronously with cancellation, and resets its animation
 * state.
 */
namespace Slots.Common.SuperBonus
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IBonusButtonAnimationControl
    {
        Task ShowBonusButtonAnimationAsync(CancellationToken cancellationToken);

        void ResetAnimationState();
    }
}
