using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Core.Actions
{
    /// <summary>Counts the amount of a text from one value to another over the duration (comma separated, as the footer shows amounts).</summary>
    public class IncrementingDigitAction : AbstractIntervalAction
    {
        private readonly BitmapTextNode _textNode;
        private readonly long _from;
        private readonly long _to;

        public IncrementingDigitAction(BitmapTextNode textNode, long from, long to, float durationInMilliseconds)
            : base(durationInMilliseconds)
        {
            _textNode = textNode;
            _from = from;
            _to = to;
        }

        public override void Begin()
        {
            base.Begin();
            SetValue(_from);
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            SetValue(_from + (long)((_to - _from) * (double)Progress));
            return base.Update(elapsedTime, lastUpdateTime);
        }

        public override void End()
        {
            SetValue(_to);
            base.End();
        }

        private void SetValue(long value)
        {
            _textNode.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }
    }
}
