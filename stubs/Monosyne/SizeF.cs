// Stand-in for the engine's float size (Monosyne.SizeF), which the device screen uses to fit a node.
namespace Monosyne
{
    public struct SizeF
    {
        public float Width, Height;
        public SizeF(float width, float height) { Width = width; Height = height; }
    }
}
