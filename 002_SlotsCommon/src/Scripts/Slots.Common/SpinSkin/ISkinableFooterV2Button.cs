/*
 * Exposes the skin button holder and skin decor holder of a V2 footer.
 */
namespace Slots.Common.SpinSkin
{
    using Monosyne.Scene.V3;

    public interface ISkinableFooterV2Button
    {
        ContainerNode SkinDecorHolder { get; }

        ContainerNode SkinButtonHolder { get; }
    }
}
