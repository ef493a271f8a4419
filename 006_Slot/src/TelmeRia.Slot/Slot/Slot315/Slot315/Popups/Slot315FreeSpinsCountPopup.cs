/*
 * Start-of-free-spins popup that counts every "freespin_text" label up to the awarded number of
 * spins. The labels are collected in InitializeComponents, so StartDigitAnimation only works after
 * initialization. It resets each label to "0" and builds one digit animation per label. All of
 * them then run in parallel on the given frame pulse.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    internal class Slot315FreeSpinsCountPopup : StartFreeSpinsPopup
    {
        /// <summary>
        /// Length of each label's count-up, passed unchanged to the animation helper.
        /// </summary>
        private const int CountingDuration = 2000;

        private IReadOnlyList<AbstractTextRendererNode> _countFields;

        public Slot315FreeSpinsCountPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _countFields = _sceneObject.FindAllById<AbstractTextRendererNode>("freespin_text");
        }

        public void StartDigitAnimation(IFramePulse pulse, int count)
        {
            foreach (var text in _countFields)
            {
                // Reset first so every label visibly starts counting from zero.
                text.TextRenderer.Text = "0";
            }

            var actions = new List<AbstractIntervalAction>();
            foreach (var field in _countFields)
            {
                actions.Add(ActionHelpers.GetAnimateTextLabelDigitAction(field, count, CountingDuration));
            }

            // With no matching labels there is nothing to animate, so no action is started.
            if (actions.IsNullOrEmpty())
            {
                return;
            }

            // Not awaited: the caller returns while the digits are still counting.
            pulse.StartActionAsync(new ParallelInterval(actions));
        }
    }
}
