/*
 * Animates a whole-number value from a start to an end over a set duration and writes the
 * formatted value into a group of text renderers. At each step it interpolates linearly from
 * elapsed time, then formats the value with the supplied function, or with comma separation when
 * no function is given.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot321.Utils
{
    public class FormattedAnimateTextAction : AnimatePropertyAction<long>
    {
        private readonly List<TextRendererNode> _textNodes;
        private readonly Func<long, string> _stringFormatFunc;
        
        public FormattedAnimateTextAction(IEnumerable<TextRendererNode> texts, long start, long end, int duration, Func<long, string> stringFormatFunc)
        {
            // Copies the incoming sequence into a list, so the set of nodes is fixed when the
            // action is constructed.
            _textNodes = new List<TextRendererNode>(texts);
            _stringFormatFunc = stringFormatFunc;
            StartValue = start;
            EndValue = end;
            Delta = EndValue - StartValue;
            DurationInMilliseconds = duration;
            // A countdown, such as start 500 and end 100, sets IsDecrementing to true.
            IsDecrementing = start > EndValue;
        }
        
        /// <summary>
        /// Linear interpolation rounded by Convert.ToInt64. Example: start 100, end 200, duration
        /// 1000 ms, elapsed 250 ms gives 100 + 100 * 250 / 1000 = 125.
        /// </summary>
        protected override long GetNewValue(float elapsedtime) =>
            StartValue + Convert.ToInt64(Delta * elapsedtime / DurationInMilliseconds);

        protected override int Compare(long v1, long v2) => Comparer<long>.Default.Compare(v1, v2);

        protected override void SetValue(long value)
        {
            foreach (var text in _textNodes)
            {
                // Formats once per node, so a custom format function is called once for each node
                // on every update.
                text.TextRenderer.Text = GetFormattedText(value);
            }
        }

        protected virtual string GetFormattedText(long value)
        {
            return _stringFormatFunc is null 
                ? value.ToCommaSeparatedString()
                : _stringFormatFunc(value);
        }
    }
}
