using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller
{
    /// <summary>
    /// The spin progress panel of slot 261 and the slots built on it ("spin_progress" of the slot scene), shown through
    /// the slot's own view of it (<typeparamref name="T"/>, made on the panel's node).
    /// </summary>
    public class Slot261SpinProgressPanelController<T> : ISlot261SpinProgressPanelController
        where T : ISlot261SpinProgressUiControl
    {
        private const string SpinProgressNodeId = "spin_progress";

        private readonly Lazy<T> _progress;

        public Slot261SpinProgressPanelController(ISlotSceneProvider sceneProvider)
        {
            _progress = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T),
                sceneProvider.SlotScene.FindById<ControlNode>(SpinProgressNodeId)));
        }

        public void UpdateProgress(int progress)
        {
            _progress.Value.Progress = progress;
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
    }
}
