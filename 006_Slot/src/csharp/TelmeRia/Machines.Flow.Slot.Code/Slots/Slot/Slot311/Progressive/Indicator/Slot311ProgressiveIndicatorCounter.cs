/*
 * Shows a current/maximum progress count in the text node "value_txt" inside the scene container
 * "indicator". Current and Maximum are stored here, and after either setter runs the text is
 * rewritten from both.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Indicator
{
    public class Slot311ProgressiveIndicatorCounter
    {
        public int Current { get; private set; }
        public int Maximum { get; private set; }
        
        private readonly Lazy<BitmapTextNode> _progressValueTextLazy;
        /// <summary>
        /// Formats as current then maximum; for example, Current 3 and Maximum 10 give "3/10".
        /// </summary>
        private const string ProgressFormat = "{0}/{1}";

        public Slot311ProgressiveIndicatorCounter(ISlotSceneProvider slotSceneProvider)
        {
            _progressValueTextLazy = new Lazy<BitmapTextNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>("indicator").FindById<BitmapTextNode>("value_txt"));
        }

        /// <summary>
        /// Both properties start at 0, so setting Current to 3 before any SetMaximum call displays
        /// "3/0" until the maximum is set.
        /// </summary>
        public void SetCurrent(int progress)
        {
            Current = progress;
            UpdateProgress();
        }

        public void SetMaximum(int progress)
        {
            Maximum = progress;
            UpdateProgress();
        }

        private void UpdateProgress()
        {
            _progressValueTextLazy.Value.TextLineRenderer.Text = string.Format(ProgressFormat, Current, Maximum);
        }
    }
}
