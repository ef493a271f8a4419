/*
 * Drives one progress panel of the slot scene, whose bar, text and effect nodes are looked up by
 * id only when a method first needs them. Each call is passed on to that view. The controller
 * keeps the last value it was given, so an animated update runs from the previous value to the new
 * one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// Shows one progress panel of the slot scene, found by its id on first use.
    /// </summary>
    public abstract class Slot261ProgressControllerBase : ISlot261ProgressController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly string _panelId;
        private readonly Lazy<Slot261ProgressUiControl> _progress;
        /// <summary>
        /// Last value passed to either SetProgress method. It starts at 0, so the first animated
        /// update runs from 0.
        /// </summary>
        private int _currentValue;

        protected Slot261ProgressControllerBase(ISlotSceneProvider sceneProvider, string panelId)
        {
            _sceneProvider = sceneProvider;
            _panelId = panelId;
            _progress = new Lazy<Slot261ProgressUiControl>(CreateProgress);
        }

        private Slot261ProgressUiControl CreateProgress()
        {
            var container = _sceneProvider.SlotScene.FindById<ControlNode>(_panelId);

            return new Slot261ProgressUiControl(container,
                container.FindById<ProgressBarNode>("progress"),
                container.FindById<AbstractTextRendererNode>("progress_text"),
                container.FindById<ControlNode>("progress_effect"));
        }

        public void SetProgress(int value, int size)
        {
            _currentValue = value;
            _progress.Value.SetProgress(value, size);
        }

        public Task SetProgressAsync(int value, int size, CancellationToken token)
        {
            // The old value is read before the new one is stored. For example, after
            // SetProgress(3, 10), SetProgressAsync(5, 10) animates from 3 to 5, and the next call
            // starts from 5 even if that animation is cancelled.
            var from = _currentValue;
            _currentValue = value;

            return _progress.Value.SetProgressAsync(from, value, size, token);
        }

        public void SetEnabled(bool isEnabled)
        {
            _progress.Value.SetEnabled(isEnabled);
        }
    }
}
