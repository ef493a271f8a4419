/*
 * Creates a typed watermark node, given a container node as its holder.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkRenderNodeFactory<T> where T : class
    {
        IWatermarkNode<T> CreateRenderNode(ContainerNode holder);
    }
}
