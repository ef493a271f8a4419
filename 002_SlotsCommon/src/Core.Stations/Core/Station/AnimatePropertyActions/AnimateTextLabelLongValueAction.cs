/*
 * Tween that counts one or more text labels from the number they currently show to a target long,
 * writing the same formatted value into every label on each step. Begin reads the starting number
 * from the first label and can treat the target as an increment. It then hands the range to the
 * base animation, which drives GetNewValue and SetValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Monosyne.Scene.V2;

namespace Slots.Common.Utils.AnimatePropertyActions
{
    public class AnimateTextLabelLongValueAction : AnimatePropertyAction<long>
    {
        private readonly List<TextRendererSceneObject> _textSceneObjects;
        private readonly bool _addToCurrent;

        public AnimateTextLabelLongValueAction(IEnumerable<TextRendererSceneObject> texts, long end, float duration, bool addToCurrent)
        {
            EndValue = end;
            // The float duration is rounded to whole milliseconds, so 1499.6 becomes 1500.
            DurationInMilliseconds = (int)Math.Round(duration);
            _textSceneObjects = new List<TextRendererSceneObject>();
            _addToCurrent = addToCurrent;
            _textSceneObjects.AddRange(texts);
        }

        public override void Begin()
        {
            // AllowThousands lets text written by SetValue, such as 1,234,567, parse back;
            // unparseable text leaves start at 0. At least one label is required, because First
            // throws on an empty list.
            long.TryParse(_textSceneObjects.First().TextRenderer.Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var start);
            // With addToCurrent the target is relative: a label showing 1,000 with end 500
            // animates from 1,000 to 1,500.
            if (_addToCurrent)
                EndValue += start;
            UpdateStartValue(start, EndValue);
            base.Begin();
        }
        
        private void UpdateStartValue(long start, long end)
        {
            StartValue = start;
            EndValue = end;
            _delta = EndValue - StartValue;
        }

        protected override long GetNewValue(float t)
        {
            // Linear interpolation between start and end: start 100, end 200 and t 0.5 give 150.
            return (long)Math.Round(StartValue + _delta * t, 2);
        }        

        protected override int Compare(long v1, long v2)
        {
            return Comparer<long>.Default.Compare(v1, v2);
        }

        protected override void SetValue(long value)
        {
            foreach (TextRendererSceneObject text in _textSceneObjects)
                text.TextRenderer.Text = value.ToString("N2", CultureInfo.InvariantCulture).TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
        }
    }
}
