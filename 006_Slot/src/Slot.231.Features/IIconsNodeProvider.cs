using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    /// <summary>The icons node of slot 231 that its random features draw their icons on.</summary>
    public interface IIconsNodeProvider
    {
        IconsNode IconsNode { get; }
    }
}
