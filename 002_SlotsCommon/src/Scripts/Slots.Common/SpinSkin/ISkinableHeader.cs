/*
 * Header counterpart to the skinnable footer, exposing only a background holder.
 */
namespace Slots.Common.SpinSkin
{
    using Monosyne.Scene.V3;

    public interface ISkinableHeader
    {
        ContainerNode BackgroundHolder { get; }
    }
}
