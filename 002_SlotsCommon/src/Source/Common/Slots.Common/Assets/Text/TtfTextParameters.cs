/*
 * Plain parameter objects for TTF text nodes. The font name and size are fixed at construction;
 * stretch mode, stretch direction and alignment default to Both, Down and centred and can be
 * changed. Optional layer settings hold a main-text entry and a list of extra layers, and each
 * layer converts its raw colour and stroke inputs once, in its constructor.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.TtfFont;
using Slots.Common.Utils;

namespace Slots.Common.Assets.Text
{
    public class TtfTextParameters
    {
        public string FontName { get; }
        public int FontSize { get; }
        public StretchMode TextStretchMode { get; set; } = StretchMode.Both;
        public StretchDirection StretchDirection { get; set; } = StretchDirection.Down;
        public VAlignment VAlignment { get; set; } = VAlignment.CENTER;
        public HAlignment HAlignment { get; set; } = HAlignment.CENTER;
        public TtfTextLayerParameters LayerParameters { get; }

        /// <summary>
        /// When omitted, the size defaults to 100 and LayerParameters to null.
        /// </summary>
        public TtfTextParameters(string fontName, int fontSize = 100, TtfTextLayerParameters layerParameters = null)
        {
            FontName = fontName;
            FontSize = fontSize;
            LayerParameters = layerParameters;
        }
    }

    public class TtfTextLayerParameters
    {
        public TtfTextLayerItemParameters MainTextParams { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add layers without creating one.
        /// </summary>
        public System.Collections.Generic.IList<TtfTextLayerItemParameters> Layers { get; set; } = new System.Collections.Generic.List<TtfTextLayerItemParameters>();
    }

    public class TtfTextLayerItemParameters
    {
        public int LayerIndex { get; }
        public Color Color { get; }
        public int Size { get; } 
        public StrokeType StrokeType { get; }
        public bool IsStroke { get; }
        public Vector2D StrokeOffset { get; }
        public float StrokeRadius { get; }
        public TtfTextLayerItemParameters(int layerIndex, string colorHex, double transparency, int size,
            string strokeType, Vector2D strokeOffset, float strokeRadius)
        {
            LayerIndex = layerIndex;
            Color = TypeExtensions.GetColorFromHex(colorHex, transparency);
            Size = size;
            // Parsing ignores case and, like Enum.TryParse generally, also accepts numeric
            // strings. A null, empty or unknown name leaves IsStroke false and StrokeType at its
            // default value; StrokeOffset and StrokeRadius are stored either way.
            if (System.Enum.TryParse(strokeType, true, out StrokeType type))
            {
                IsStroke = true;
                StrokeType = type;
            }
            else
            {
                IsStroke = false;
            }
            StrokeOffset = strokeOffset;
            StrokeRadius = strokeRadius;
        }
    }
}
