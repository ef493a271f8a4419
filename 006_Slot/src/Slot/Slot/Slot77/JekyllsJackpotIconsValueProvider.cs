/*
 * Writes one number into every bitmap text node under a static icon and its animated counterpart,
 * shortening large values.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotIconsValueProvider
    {
        private readonly List<BitmapTextNode> _texts;
        private const long K = 1000;
        private const long M = 1000000;

        public JekyllsJackpotIconsValueProvider(AbstractNode icon, AbstractNode anim)
        {
            _texts = new List<BitmapTextNode>();
            // Text nodes are found once, at construction; nodes added to the icons later are not
            // updated.
            _texts.AddRange(icon.FindByType<BitmapTextNode>());
            _texts.AddRange(anim.FindByType<BitmapTextNode>());
        }

        public void SetValue(long value)
        {
            foreach (var text in _texts)
            {
                text.TextRenderer.Text = ToShortenedString(value);
            }
        }

        private static string ToShortenedString(long value)
        {
            // Values of one million or more are divided by 1000 with integer division and get a K
            // suffix, so 2345678 is formatted as 2345 followed by K; 999999 is shown in full.
            return value >= M ? (value/K).ToCommaSeparatedString() + "K" : value.ToCommaSeparatedString();
        }
    }
}
