using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace Slots.Common.Utils
{
    public static class ContainerNodeImageExtensions
    {
        /// <summary>
        /// Makes the image the container's only child and lays out again the linear layout groups
        /// that hold the container, so they fit the image.
        /// </summary>
        public static void SetImageWithLinearLayout(this ContainerNode container, SpriteNode imageNode)
        {
            container.SetSingleChild(imageNode);

            for (var parent = container.Parent; parent != null; parent = parent.Parent)
            {
                (parent as LinearLayoutGroupNode)?.UpdateLayout();
            }
        }
    }
}
