/*
 * Creates count new bitmap text nodes that copy the sample's game, content manager and font name
 * and take a bounding rect the size of the sample's rendered text line. Each node is added to
 * holder, and the nodes are returned in creation order.
 */
using Monosyne;
using Monosyne.Scene.V3;

using System.Collections.Generic;

namespace Slots.Common.ShiftedCounter
{
    public static class CloningTextFieldFactory
    {
        public static List<BitmapTextNode> Clone(BitmapTextNode sample, ContainerNode holder, int count)
        {
            var list = new List<BitmapTextNode>();
            for (var i = 0; i < count; i++)
            {
                var text = new BitmapTextNode(sample.Game, sample.ContentManager)
                {
                    FontName = sample.FontName,
                };
                text.BoundingRect = new Rectangle(sample.TextLineRenderer.Size);
                holder.AddChild(text);
                list.Add(text);
            }
            return list;
        }
    }
}
