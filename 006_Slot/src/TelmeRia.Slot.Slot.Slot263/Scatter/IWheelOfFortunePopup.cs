/*
 * Popup built on IPopupV3<Unit> with orientation-change support. It exposes its wheel node,
 * awaitable show and finish steps (finish takes a jackpot-won flag), and a click sound.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    public interface IWheelOfFortunePopup : IPopupV3<Unit>, IChangeOrientationSupport
    {
        AbstractNode Wheel { get; }
        Task ShowAsync();
        Task FinishAsync(bool isJackpotWon);
        void PlayClickSound();
    }
}
