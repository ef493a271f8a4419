/*
 * Composes a scene from three layers drawn in order. First, snapshot layers are rendered into an
 * off-screen render target; next, a texture node shows that target's texture; last, a top
 * container holds one top scene. The texture node stays hidden and inactive until a layer is
 * added, and RemoveSnapshotLayer hides it again when the last layer goes. The render target is
 * sized and placed to match the game's current projection. Its TextureReady event feeds each
 * produced texture into the texture node.
 */
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using XLog;

namespace Slots.Common.Scene.Components
{
    public class SnapshotBackNode : WidgetNode
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnapshotBackNode));

        private readonly RenderTargetNode _rtso;
        protected readonly TextureNode _tso;
        private readonly ContainerNode _topContainer;
        private readonly RenderStatesNode _renderStatesNode;

        public SnapshotBackNode(Game game) : base(game)
        {
            var container = new ContainerNode(game);
            AddChild(container);
            // This projection rectangle sets the render target's coordinate system and size and
            // the texture node's position.
            Rectangle currentProignProjectionRectangle = RectangleF.ToRectangle(game.GetCurrentProjection());
            //RenderTarget
            _rtso = new RenderTargetNode(game)
            {
                DrawOrder = 0,
                Renderer =
                {
                    CoordinateSystem = currentProignProjectionRectangle,
                },
            };
            _rtso.Renderer.Mode = RenderTargetRendererMode.Lazy;
            _rtso.Renderer.Size.Width = currentProignProjectionRectangle.Width;
            _rtso.Renderer.Size.Height = currentProignProjectionRectangle.Height;
            // The handler reads _tso only when the event fires, after the constructor has assigned
            // it below.
            _rtso.Renderer.TextureReady += texture => _tso.TextureRenderer.Texture = texture;
            container.AddChild(_rtso);
            //SS  
            _tso = new TextureNode(game)
            {
                DrawOrder = 1,
                TransformModel =
                {
                    Position = new Vector2D((float)currentProignProjectionRectangle.X, (float)currentProignProjectionRectangle.Y),
                },
                Visible = false,
                Active = false,
            };
            _renderStatesNode = new RenderStatesNode(game);
            _renderStatesNode.AddChild(_tso);
            container.AddChild(_renderStatesNode);
            //Top scene container - all top layers MUST be put in this container 
            _topContainer = new ContainerNode(game)
            {
                DrawOrder = 2,
            };
            container.AddChild(_topContainer);
        }

        public void SetTopScene(AbstractNode topScene)
        {
            // Only the first top scene is kept; later calls are ignored.
            if (_topContainer.Children.Count == 0)
            {
                _topContainer.AddChild(topScene);
            }
        }

        public void AddSnapshotLayer(AbstractNode snapshotLayer)
        {
            // A layer that is already present is not added twice.
            if (!_rtso.Children.Contains(snapshotLayer))
            {
                _rtso.AddChild(snapshotLayer);
                _tso.Visible = _tso.Active = true;
            }
        }

        public void RemoveSnapshotLayer(AbstractNode snapshotLayer, ComponentRemoveMode mode)
        {
            if (_rtso.Children.Contains(snapshotLayer))
            {
                _rtso.RemoveChild(snapshotLayer, mode);
                // Hides and deactivates the texture node when this removal leaves no layers.
                _tso.Visible = _tso.Active = _rtso.Children.Count > 0;
            }
        }

        public void RemoveAllSnapshotLayers(ComponentRemoveMode mode)
        {
            _rtso.RemoveAllChildren(mode);
        }
    }
}
