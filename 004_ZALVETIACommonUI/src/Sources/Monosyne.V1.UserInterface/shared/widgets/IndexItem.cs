using Monosyne.MVC;
using Monosyne.Sprite;

namespace ZALVETIA.Common.UserInterface.MonosyneV1.Widgets
{
    /// <summary>
    /// Represents an Index children type of the carousel
    /// </summary>
    public struct IndexItem
    {
        public Index Index;
        public SpriteFrameSheet Item;
    }
}
