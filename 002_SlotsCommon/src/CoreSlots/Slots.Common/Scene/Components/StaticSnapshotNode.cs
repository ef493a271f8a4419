/*
 * A snapshot node that draws only after the render target has delivered a texture and
 * AllowRendering is set. After that draw it sets Active to false and disposes all its snapshot
 * layers.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics;

namespace Slots.Common.Scene.Components
{
    public class StaticSnapshotNode : SnapshotBackNode
    {
        public bool AllowRendering { get; set; }

        public StaticSnapshotNode(Game game) : base(game)
        {
        }

        public override void Draw(RenderContext renderContext)
        {
            if (_tso.TextureRenderer.Texture != null && AllowRendering)
            {
                base.Draw(renderContext);
                Active = false;
                RemoveAllSnapshotLayers(ComponentRemoveMode.DisposeAndFreeContent);
            }
        }
    }
}
