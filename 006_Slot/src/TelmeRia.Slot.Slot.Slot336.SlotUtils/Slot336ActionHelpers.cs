/*
 * Adds an extension method that builds an interval action animating the text renderer nodes found
 * under a node up to a target long value, using the shortened display format.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.SlotUtils
{
    public static class Slot336ActionHelpers
    {
        public static AbstractIntervalAction GetAnimateTextShortenedValue(this AbstractNode obj, long to, int duration, string template = null)
        {
            return new Slot336AnimateTextLabelLongValueAction(obj.FindByType<TextRendererNode>(), to, duration, template);
        }
    }
}
