/*
 * Moves layers of tiled nodes in proportion to a bound node's position to create a parallax
 * effect, recycling tiles so that a short strip can scroll indefinitely. Each Update,
 * ParallaxWidget checks whether the binding node moved, works out the direction, and places every
 * layer at the binding coordinate times that layer's depth. ParallaxNodeData keeps each layer's
 * tiles in a linked list, and once a layer has travelled a full tile since its last snap, the tile
 * that left one end is moved to the other. Only one axis is handled, chosen at construction.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Widgets
{
    public class ParallaxWidget : ContainerNode
    {
        private readonly ParallaxMovement _movement;

        /// <summary>
        /// One entry per layer added through AddLayout; layers are updated in the order they were
        /// added.
        /// </summary>
        private readonly IList<ParallaxNodeData> _layoutNodes = new List<ParallaxNodeData>();

        private ContainerNode _bindingNode;

        /// <summary>
        /// Binding node position recorded at the last detected change, compared each Update to
        /// detect movement.
        /// </summary>
        private Vector2D _startPosition = Vector2D.Zero;

        /// <summary>
        /// Direction of the latest movement, shared by every layer during one update pass.
        /// </summary>
        private ParallaxDirection _direction;

        public ContainerNode BindingNode
        {
            get => _bindingNode;
            set
            {
                _bindingNode = value;
                if (_bindingNode != null)
                {
                    // Taking the current position as the baseline means the first Update after
                    // binding reacts only to later motion.
                    _startPosition = _bindingNode.TransformModel.Position;
                }
            }
        }

        public ParallaxWidget(Monosyne.Game game, ParallaxMovement movement = ParallaxMovement.Vertical) : base(game)
        {
            _movement = movement;
        }

        /// <summary>
        /// size is one tile's extent and depth scales the binding coordinate, so depth 0.5 moves
        /// the layer half as far; node's children are used as the tiles.
        /// </summary>
        public void AddLayout(ContainerNode node, Rectangle size, float depth)
        {
            _layoutNodes.Add(new ParallaxNodeData(node, depth, size));
        }

        public override void Update(GameTime time, Monosyne.Models.TransformModel transformModel, Monosyne.Models.AbstractModel[] customModels)
        {
            if (BindingNode != null)
            {
                // Layers are recalculated only after the binding node moves, and the direction is
                // computed before the baseline is replaced because it compares against the old
                // position.
                if (!_startPosition.Equals(_bindingNode?.TransformModel.Position))
                {
                    CalculateDirection();
                    _startPosition = _bindingNode.TransformModel.Position;
                    _layoutNodes.ForEach(CalculateNewPosition);
                }
            }

            base.Update(time, transformModel, customModels);
        }

        private void CalculateDirection()
        {
            if (_movement == ParallaxMovement.Vertical)
            {
                // Compares against the rounded old coordinate: from a start Y of 10.4, a new Y of
                // 10.2 is not below 10, so it counts as Down, and an unchanged value also counts
                // as Down or Right.
                _direction = _bindingNode?.TransformModel.PositionY < System.Math.Round(_startPosition.Y)
                    ? ParallaxDirection.Up
                    : ParallaxDirection.Down;
            }
            else
            {
                _direction = _bindingNode?.TransformModel.PositionX < System.Math.Round(_startPosition.X)
                    ? ParallaxDirection.Left
                    : ParallaxDirection.Right;
            }
        }

        private void CalculateNewPosition(ParallaxNodeData nodeData)
        {
            if (_movement == ParallaxMovement.Horizontal)
            {
                // The layer offset is the binding coordinate scaled by depth; for example, X of
                // -500 at depth 0.5 gives -250.
                var newPosition = BindingNode.TransformModel.PositionX * nodeData.Depth;

                // First snap after a jump past the whole strip (tile width times tile count). With
                // width 100, three tiles and newPosition -350, LastOffset becomes -300 and every
                // tile shifts by +300, so the tiles sit near the layer's current offset.
                if (nodeData.LastOffset.X == 0
                    && System.Math.Abs(newPosition) > nodeData. Size.Width * nodeData.Node.Children.Count)
                {
                    // Snaps to a whole number of tiles toward zero, because the C# remainder keeps
                    // the sign of the dividend: -250 minus -50 gives -200.
                    nodeData.LastOffset.X = newPosition - newPosition % nodeData.Size.Width;
                    nodeData.SetInitialPosition(_movement, _direction, nodeData.LastOffset.X);
                }

                // After a full tile of travel since the last snap, one tile wraps from the
                // trailing end to the leading end and the snap point advances.
                if (System.Math.Abs(newPosition - nodeData.LastOffset.X) >= nodeData.Size.Width)
                {
                    nodeData.TryToAddNext(_movement, _direction);
                    nodeData.LastOffset.X = newPosition - newPosition % nodeData.Size.Width;
                }

                nodeData.Node.TransformModel.Position =
                        new Vector2D(newPosition, nodeData.Node.TransformModel.PositionY);
            }
            else
            {
                // Vertical counterpart of the branch above, using Height and PositionY.
                var newPosition = BindingNode.TransformModel.PositionY * nodeData.Depth;

                if (nodeData.LastOffset.Y == 0
                    && System.Math.Abs(newPosition) > nodeData.Size.Height * nodeData.Node.Children.Count)
                {
                    nodeData.LastOffset.Y = newPosition - newPosition % nodeData.Size.Height;
                    nodeData.SetInitialPosition(_movement, _direction, nodeData.LastOffset.Y);
                }

                if (System.Math.Abs(newPosition - nodeData.LastOffset.Y) >= nodeData.Size.Height)
                {
                    nodeData.TryToAddNext(_movement, _direction);
                    nodeData.LastOffset.Y = newPosition - newPosition % nodeData.Size.Height;
                }

                nodeData.Node.TransformModel.Position =
                        new Vector2D(nodeData.Node.TransformModel.PositionX, newPosition);
            }
        }
    }

    internal class ParallaxNodeData
    {
        /// <summary>
        /// A field rather than a property, so the widget can assign X and Y in place; zero on an
        /// axis means no snap has been recorded yet.
        /// </summary>
        public Vector2D LastOffset;

        public ContainerNode Node { get; }
        public float Depth { get; }
        public Rectangle Size { get; }

        /// <summary>
        /// Tiles in strip order, taken lazily from Node.Children; the first entry is treated as the
        /// one with the lowest coordinate.
        /// </summary>
        private LinkedList<AbstractNode> _imgList = new LinkedList<AbstractNode>();

        /// <summary>
        /// Tile count captured at initialisation and used as the stride when a tile wraps.
        /// </summary>
        private int _nodeCount;

        public ParallaxNodeData(ContainerNode node, float depth, Rectangle size)
        {
            Node = node;
            Depth = depth;
            Size = size;
        }

        /// <summary>
        /// Shifts every tile by minus position so the strip lines up with the layer's snapped
        /// offset. The loop rotates the list once, removing from one end and re-adding at the
        /// other, so the count stays constant, each tile moves exactly once and the final order
        /// matches the start.
        /// </summary>
        public void SetInitialPosition(ParallaxMovement movement, ParallaxDirection direction, float position)
        {
            TryInitListNode();
            position *= -1;

            for (var i = 0; i < _imgList.Count; i++)
            {
                AbstractNode item;
                if (direction == ParallaxDirection.Up || direction == ParallaxDirection.Left)
                {
                    item = _imgList.Last();
                }
                else
                {
                    item = _imgList.First();
                }

                _imgList.Remove(item);

                if (movement == ParallaxMovement.Vertical)
                {
                    item.TransformModel.PositionY += position;
                }
                else
                {
                    item.TransformModel.PositionX += position;
                }

                if (direction == ParallaxDirection.Up || direction == ParallaxDirection.Left)
                {
                    _imgList.AddFirst(item);
                }
                else
                {
                    _imgList.AddLast(item);
                }
            }
        }

        /// <summary>
        /// Moves the tile that scrolled out to the far end of the strip. For Up or Left, the first
        /// tile moves forward by tile size times tile count and becomes last; for Down or Right,
        /// the last tile moves back by the same amount and becomes first. With three 100-unit tiles
        /// at 0, 100 and 200, moving Up sends the tile at 0 to 300.
        /// </summary>
        public void TryToAddNext(ParallaxMovement movement, ParallaxDirection direction)
        {
            TryInitListNode();
            if (Node == null || !_imgList.Any())
            {
                return;
            }

            AbstractNode item;
            if (direction == ParallaxDirection.Up || direction == ParallaxDirection.Left)
            {
                item = _imgList.First();
            }
            else
            {
                item = _imgList.Last();
            }

            item.TransformModel.CalculateWorldParams();
            Node.RemoveChild(item, Monosyne.Components.ComponentRemoveMode.None);
            _imgList.Remove(item);

            switch (movement)
            {
                case ParallaxMovement.Vertical:
                    if (direction == ParallaxDirection.Up)
                    {
                        item.TransformModel.PositionY += Size.Height * _nodeCount;
                    }
                    else
                    {
                        item.TransformModel.PositionY -= Size.Height * _nodeCount;
                    }

                    break;
                case ParallaxMovement.Horizontal:
                    if (direction == ParallaxDirection.Left)
                    {
                        item.TransformModel.PositionX += Size.Width * _nodeCount;
                    }
                    else
                    {
                        item.TransformModel.PositionX -= Size.Width * _nodeCount;
                    }

                    break;
            }

            Node.AddChild(item);

            if (direction == ParallaxDirection.Left || direction == ParallaxDirection.Up)
            {
                _imgList.AddLast(item);
            }
            else
            {
                _imgList.AddFirst(item);
            }
        }

        /// <summary>
        /// The snapshot is taken only while the list is empty, so tiles added to Node later are not
        /// recycled, and a Node with no children leaves the list empty so that TryToAddNext returns
        /// early.
        /// </summary>
        private void TryInitListNode()
        {
            if (_imgList.Count != 0)
            {
                return;
            }

            _imgList = new LinkedList<AbstractNode>(Node.Children.ToList());
            _nodeCount = _imgList.Count;
        }
    }
}
