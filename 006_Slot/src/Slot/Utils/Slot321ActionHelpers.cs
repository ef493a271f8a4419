/*
 * Adds an extension method that builds a FormattedAnimateTextAction over the text renderer nodes
 * found under a scene node.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot321.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Utils
{
    public static class Slot321ActionHelpers
    {
        public static AbstractIntervalAction GetFormattedAnimateTextAction(
            this AbstractNode obj,
            long start,
            long end,
            int duration,
            Func<long, string> stringFormatFunc)
        {
            // Animates every TextRendererNode that FindByType returns for obj; a null
            // stringFormatFunc falls back to comma-separated formatting.
            return new FormattedAnimateTextAction(obj.FindByType<TextRendererNode>(), start, end, duration, stringFormatFunc);
        }
    }
}
