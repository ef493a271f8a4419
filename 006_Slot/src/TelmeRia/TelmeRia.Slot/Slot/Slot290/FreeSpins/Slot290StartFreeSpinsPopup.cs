/*
 * Start free-spins popup whose Hide raises a Timeout event a set time after its hide state begins.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.FreeSpins
{
    public class Slot290StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private int TimeoutMilliseconds;
        public event System.Action? Timeout;
        public Slot290StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void SetTimeout(int timeoutMilliseconds) => TimeoutMilliseconds = timeoutMilliseconds;

        public override async void Hide()
        {
            Task hideAnimationTask = base.ShowStateAsync("hide");
            // This wait runs alongside the hide animation, so Timeout fires after
            // TimeoutMilliseconds even if the animation is still playing. The delay is 0 if
            // SetTimeout was never called, and Close waits for both.
            await GameTimer.Wait(TimeoutMilliseconds);
            Timeout?.Invoke();
            await hideAnimationTask;
            base.Close();
        }
    }
}
