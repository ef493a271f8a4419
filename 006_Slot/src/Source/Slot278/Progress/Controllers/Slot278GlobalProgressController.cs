/*
 * Feeds slot 278's global progress panel through the shared progress interface. The UI control
 * over the scene node "progress_global" is created on first use, setting progress applies
 * immediately, and only highlighting runs asynchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot278.Progress.Controllers
{
    /// <summary>
    /// The global progress panel of slot 278: shows the global progress value of its size, and highlights it
    /// when a super feature starts.
    /// </summary>
    public class Slot278GlobalProgressController : TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot278GlobalProgressData>
    {
        private readonly Lazy<Slot278GlobalProgressUiControl> _uiControl;

        public Slot278GlobalProgressController(ISlotSceneProvider sceneProvider)
        {
            // Lazy defers the scene lookup until the first call, so constructing the controller
            // does not touch the slot scene.
            _uiControl = new Lazy<Slot278GlobalProgressUiControl>(() =>
                new Slot278GlobalProgressUiControl(sceneProvider.SlotScene.FindById<ControlNode>("progress_global")));
        }

        public void SetProgress(Slot278GlobalProgressData data)
        {
            _uiControl.Value.SetProgress(data.Value, data.Size);
        }

        public Task SetProgressAsync(Slot278GlobalProgressData data, CancellationToken token)
        {
            SetProgress(data);
            // The token is ignored and the returned task is already complete.
            return Task.CompletedTask;
        }

        public Task HighlightProgressAsync(CancellationToken token)
        {
            return _uiControl.Value.HighlightAsync(token);
        }
    }
}
