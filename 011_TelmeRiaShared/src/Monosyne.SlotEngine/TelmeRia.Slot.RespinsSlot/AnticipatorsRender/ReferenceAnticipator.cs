/*
 * One render entry: the node to draw, where to draw it, and the reel it belongs to.
 */
using Monosyne;
using Monosyne.Components;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    public class ReferenceAnticipator
    {
        public GameComponent Anticipator;
        public Vector2D Position;
        public int Reel;
    }
}
