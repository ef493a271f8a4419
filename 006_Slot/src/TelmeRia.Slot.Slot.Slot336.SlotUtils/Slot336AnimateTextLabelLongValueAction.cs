/*
 * A count-up text action whose displayed text is the current value, shortened by
 * ToShortenedStringEx and placed into Template with string.Format.
 */
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using static Slots.Common.Utils.TypeExtensions;

namespace TelmeRia.Slot.Slot.Slot336.SlotUtils
{
    public class Slot336AnimateTextLabelLongValueAction : AnimateTextLabelLongValueAction
    {
        public Slot336AnimateTextLabelLongValueAction(IEnumerable<TextRendererNode> texts, long end, int duration, string template = null) : base(texts, end, duration, template)
        {
        }

        protected override string GetFormattedText(long value) => string.Format(Template, value.ToShortenedStringEx());
    }
}
