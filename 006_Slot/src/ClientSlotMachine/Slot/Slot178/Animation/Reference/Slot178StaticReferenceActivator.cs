/*
 * Shows a static wild animation at icon positions through one shared reference node, which an
 * anticipators render node draws. Start subtracts the holder offset from the position, adds an
 * entry to the render list and records it. Stop subtracts the same offset, removes matching
 * records and render entries, and posts the stop event once no record is left. IconAnimInfo is the
 * recorded pair of local position and node.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Shared;
    using TelmeRia.Slot.ReferenceAnticipators;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    internal class Slot178StaticReferenceActivator
    {
        protected readonly ControlNode _referencedObject;
        protected readonly List<IconAnimInfo?> _anticipatorsByReels;
        protected readonly AnimationNameConvention _animationConvention;
        protected readonly IReferenceAnticipatorsRender _render;
        protected readonly Vector2D _offset;

        public Slot178StaticReferenceActivator(ContainerNode referencedObject, AnimationNameConvention animationConvention, IReferenceAnticipatorsRender render, Vector2D offset)
        {
            this._offset = offset;
            this._animationConvention = animationConvention;
            this._render = render;
            this._anticipatorsByReels = new List<IconAnimInfo?>();
            this._referencedObject = referencedObject.WrapWithReferenceNode();
        }

        public void Start(Vector2D position)
        {
            if (this._referencedObject == null)
            {
                return;
            }

            // For example, a position of (300,200) with an offset of (100,50) becomes (200,150).
            // Stop does the same subtraction, so the keys match.
            var pos = position - this._offset;

            var obj = new ReferenceAnticipator()
            {
                Anticipator = this._referencedObject,
                Position = pos
            };

            this._render.Anticipators.Add(obj);

            // True on an empty list, or when every record differs from pos in both X and Y. A
            // record sharing either coordinate keeps the start event from being posted again.
            if (this._anticipatorsByReels.All(
                    a => a.HasValue && a.Value.Position.X != pos.X && a.Value.Position.Y != pos.Y))
            {
                ((ControlNode)this._referencedObject.Children[0]).PostStateMachineEvent(this._animationConvention.GetStartStateName());
            }

            this._anticipatorsByReels.Add(new IconAnimInfo(pos, this._referencedObject));
        }

        public void Stop(Vector2D position)
        {
            var pos = position - this._offset;

            // ToList copies the matches so that the source list can change inside the loop.
            var anticipatorsToRemove = this._anticipatorsByReels.Where(
                a => a.HasValue && a.Value.Position.X == pos.X && a.Value.Position.Y == pos.Y).ToList();

            foreach (var anticipator in anticipatorsToRemove)
            {
                if (anticipator.HasValue)
                {
                    this._anticipatorsByReels.Remove(anticipator);

                    // Removes only the first render entry at pos for each matching record.
                    var renderContent = this._render.Anticipators.FirstOrDefault(
                        i => i.Position.X == pos.X && i.Position.Y == pos.Y);
                    if (renderContent != null)
                    {
                        this._render.Anticipators.Remove(renderContent);
                    }

                    // The stop event goes to the first child of the node stored in the record,
                    // which is the node that Start wrapped.
                    if (this._anticipatorsByReels.Count == 0)
                    {
                        ((ControlNode)anticipator.Value
                            .Anticipator.Children[0])
                            .PostStateMachineEvent(this._animationConvention.GetStopStateName());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pairs an offset-corrected position with the node it was started on.
    /// </summary>
    internal struct IconAnimInfo
    {
        public readonly Vector2D Position;
        public readonly ContainerNode Anticipator;

        public IconAnimInfo(Vector2D position, ContainerNode anticipator)
        {
            this.Position = position;
            this.Anticipator = anticipator;
        }
    }
}
