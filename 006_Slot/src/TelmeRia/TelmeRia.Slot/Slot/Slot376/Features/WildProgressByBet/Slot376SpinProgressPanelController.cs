/*
 * Forwards every progress panel call to a UI control of type T that is built on first use. The
 * control is created by reflection from the scene node with id "spin_progress" and the frame
 * pulse, so T needs a public constructor that takes those two arguments.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376SpinProgressPanelController<T> : ISlot376SpinProgressPanelController
        where T : ISlot376SpinProgressUiControl
    {
        private readonly Lazy<T> _progress;

        public Slot376SpinProgressPanelController(
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse)
        {
            // Lazy defers the scene lookup until the first call, so the slot scene must be loaded
            // by then. The same instance then serves every later call.
            _progress = new Lazy<T>(() => (T)Activator.CreateInstance(
                typeof(T),
                sceneProvider.SlotScene.FindById<ControlNode>("spin_progress"),
                framePulse
            ));
        }

        public Task UpdateProgressAsync(int progress, bool isBetChanged, CancellationToken token)
        {
            return _progress.Value.UpdateProgressAsync(progress, isBetChanged, token);
        }

        public void SetEnabled(bool isEnabled)
        {
            _progress.Value.SetEnabled(isEnabled);
        }

        public Task ChangeProgressBarSize(int size, CancellationToken token)
        {
            return _progress.Value.ChangeProgressBarSize(size, token);
        }

        public void ResetProgressSize()
        {
            _progress.Value.ResetProgressSize();
        }

        public void HideProgressBar()
        {
            _progress.Value.HideProgressBar();
        }
    }
}
