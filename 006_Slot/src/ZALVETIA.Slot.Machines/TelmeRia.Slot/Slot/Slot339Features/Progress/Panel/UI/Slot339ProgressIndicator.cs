/*
 * Controls the progress indicator node by posting named state machine events to it and writing the
 * average bet into its value text. Both nodes are resolved lazily, and the value text is searched
 * for inside the indicator node on first use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI
{
    public class Slot339ProgressIndicator
    {
        private readonly Lazy<ControlNode> _indicatorControlLazy;
        private readonly Lazy<BitmapTextNode> _indicatorValueLazy;

        public Slot339ProgressIndicator(Lazy<ControlNode> indicatorControlLazy)
        {
            _indicatorControlLazy = indicatorControlLazy;
            _indicatorValueLazy = new Lazy<BitmapTextNode>(
                () => indicatorControlLazy.Value.FindById<BitmapTextNode>("value"));
        }

        public void SuperReSpinFeatureState()
        {
            _indicatorControlLazy.Value.PostStateMachineEvent("show_0");
        }

        public void AverageBetState()
        {
            _indicatorControlLazy.Value.PostStateMachineEvent("show_1");
        }

        public void AverageBetIdleState()
        {
            _indicatorControlLazy.Value.PostStateMachineEvent("show_1_idle");
        }

        /// <summary>
        /// Unlike the other state methods, this one returns a task tied to the posted event, so
        /// callers can await the win animation; the token goes both to the post call and to
        /// WithCancellation.
        /// </summary>
        public Task AverageBetWinStateAsync(CancellationToken token)
        {
            return _indicatorControlLazy.Value
                .PostStateMachineEventAsync("show_1_win", token)
                .WithCancellation(token);
        }

        public void SetAverageBetValue(long averageBet)
        {
            // The bet is formatted with the shortened-string helper before display.
            _indicatorValueLazy.Value.TextLineRenderer.Text = averageBet.ToShortenedStringEx();
        }
    }
}
