/*
 * Drives the wheel's visual states: rotation, change and win animations (win takes an int mode),
 * inner and outer shadows, hide calls, a full stop, and two awaitable animations.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public interface ISlot263WheelAnimationsController
    {
        void ShowRotateAnim();
        Task ShowTransitionAnimAsync();
        void HideAnim();
        void ShowChangeAnim();
        void ShowInnerShadow();
        void ShowOuterShadow();
        void HideShadows();
        void ShowWin(int mode);
        Task ShowAnimAsync();
        void StopAnimations();
    }
}
