/*
 * On each update, rewrites the text node's line renderer with a value interpolated linearly
 * between the two numbers and formatted with comma separators.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Core.Actions
{
    /// <summary>Counts the text's number up (or down) from one value to another over the duration.</summary>
    public class IncrementingDigitAction : AbstractIntervalAction
    {
        private readonly AbstractTextRendererNode _textNode;
        private readonly long _from;
        private readonly long _to;

        public IncrementingDigitAction(AbstractTextRendererNode textNode, long from, long to, float durationInMilliseconds)
            : base(durationInMilliseconds)
        {
            _textNode = textNode;
            _from = from;
            _to = to;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var done = base.Update(elapsedTime, lastUpdateTime);
            // Truncates toward zero and snaps to the exact target on the finishing update.
            // Example: counting from 0 to 1000 over 2000 ms shows 250 at 500 ms.
            var value = done ? _to : _from + (long)((_to - _from) * (elapsedTime / DurationInMilliseconds));
            _textNode.TextLineRenderer.Text = value.ToCommaSeparatedString();
            return done;
        }
    }
}
