/*
 * Immutable settings for creating TTF text nodes: font name, size, stretch mode, stretch
 * direction, and horizontal and vertical alignment.
 */
using Monosyne.Renderers;

namespace Slots.Common.Text
{
    public class TtfTextParameters
    {
        /// <summary>
        /// Only the font name is required. The defaults are size 100, ToFill stretching in both
        /// directions, and Stretch alignment on both axes.
        /// </summary>
        public TtfTextParameters(string fontName,
                                 int fontSize = 100,
                                 StretchMode stretchMode = StretchMode.ToFill,
                                 StretchDirection stretchDirection = StretchDirection.Both,
                                 HAlignment hAlignment = HAlignment.Stretch,
                                 VAlignment vAlignment = VAlignment.Stretch)
        {
            FontName = fontName;
            FontSize = fontSize;
            TextStretchMode = stretchMode;
            StretchDirection = stretchDirection;
            VAlignment = vAlignment;
            HAlignment = hAlignment;
        }

        public string FontName { get; }
        public int FontSize { get; }
        public StretchMode TextStretchMode { get; }
        public StretchDirection StretchDirection { get; }
        public VAlignment VAlignment { get; }
        public HAlignment HAlignment { get; }
    }
}
