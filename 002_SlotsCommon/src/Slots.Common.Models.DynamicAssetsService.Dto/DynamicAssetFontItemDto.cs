using System.Collections.Generic;

namespace Slots.Common.Models.DynamicAssetsService.Dto
{
    /// <summary>
    /// A font item of a dynamic asset: the font (its url) and how to draw text with it.
    /// </summary>
    public class DynamicAssetFontItemDto
    {
        public string Font { get; set; }
        public DynamicAssetFontConfigDto Config { get; set; }
    }

    /// <summary>The main text layer and the layers drawn under or over it.</summary>
    public class DynamicAssetFontConfigDto
    {
        public DynamicAssetFontLayerDto MainText { get; set; }
        public List<DynamicAssetFontLayerDto> TextLayers { get; set; } = new List<DynamicAssetFontLayerDto>();
    }

    /// <summary>One text layer: its order, color, size and stroke.</summary>
    public class DynamicAssetFontLayerDto
    {
        public int LayerIndex { get; set; }
        public DynamicAssetFontColorDto Color { get; set; }
        public int Size { get; set; }
        public string StrokeType { get; set; }
        public DynamicAssetFontOffsetDto StrokeOffset { get; set; }
        public float StrokeRadius { get; set; }
    }

    /// <summary>A color as hex with its transparency.</summary>
    public class DynamicAssetFontColorDto
    {
        public string Color { get; set; }
        public double Transparency { get; set; }
    }

    /// <summary>An offset of a stroke.</summary>
    public class DynamicAssetFontOffsetDto
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
