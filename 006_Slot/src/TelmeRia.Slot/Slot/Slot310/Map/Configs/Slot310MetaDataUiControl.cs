using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    /// <summary>The slot 310 tile map's metadata object: its bounds give the size of one tile.</summary>
    [SceneResource("game310/slot/tilemap/metadata.object")]
    public class Slot310MetaDataUiControl : UiControl
    {
        public Slot310MetaDataUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
