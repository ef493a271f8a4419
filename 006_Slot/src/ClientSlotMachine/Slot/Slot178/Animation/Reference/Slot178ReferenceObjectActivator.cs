/*
 * Keeps flights and the shared animated node's events in step. Start queues a flight in the render
 * container and records its end position. Stop removes records and flights with that end position,
 * and posts the stop event once no record is left. Every flight uses the same wrapped node, so the
 * start event is posted only under the condition below, and the stop event only when the last
 * record goes.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Shared;
    using TelmeRia.Slot.ReferenceAnticipators;
    using TelmeRia.Slot.Slot.Slot122.ReferenceObjects;
    using ReelAnticipatorInfo = TelmeRia.Slot.Slot.Slot122.ReferenceObjects.ReelAnticipatorInfo;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    internal class Slot178ReferenceObjectActivator
    {
        protected readonly ControlNode _referencedObject;
        protected readonly List<ReelAnticipatorInfo?> _anticipatorsByReels;
        protected readonly AnimationNameConvention _animationConvention;
        protected readonly IReference178FlyingObjectConteiner _render;

        public Slot178ReferenceObjectActivator(
            ContainerNode referencedObject,
            AnimationNameConvention animationConvention,
            IReference178FlyingObjectConteiner render)
        {
            this._animationConvention = animationConvention;
            this._render = render;
            this._anticipatorsByReels = new List<ReelAnticipatorInfo?>();
            this._referencedObject = referencedObject.WrapWithReferenceNode();
        }

        public void Start(Vector2D startPosition, Vector2D endPosition, int duration, float angle)
        {
            // With no wrapped node there is nothing to draw or animate, so Start does nothing.
            if (this._referencedObject == null)
            {
                return;
            }

            var obj = new Slot178ReferenceFlyingObject()
            {
                SceneObject = this._referencedObject,
                StartPosition = startPosition,
                EndPosition = endPosition,
                Duration = duration,
                Angle = angle
            };

            this._render.RenderedObjectsWithAngle.Add(obj);

            // All is true on an empty list; otherwise every record must differ from endPosition in
            // both X and Y. For example, with a record at (10,20), an end of (10,30) posts nothing
            // and an end of (40,50) posts the start event.
            if (this._anticipatorsByReels.All(
                    a => a.HasValue && a.Value.StartPosition.X != endPosition.X && a.Value.StartPosition.Y != endPosition.Y))
            {
                ((ControlNode)this._referencedObject.Children[0]).PostStateMachineEvent(this._animationConvention.GetStartStateName());
            }

            this._anticipatorsByReels.Add(new ReelAnticipatorInfo(endPosition, this._referencedObject));
        }

        public void Stop(Vector2D startPosition, Vector2D endPosition)
        {
            // ToList copies the matches, because records are removed from the source list inside
            // the loop.
            var anticipatorsToRemove = this._anticipatorsByReels.Where(
                a => a.HasValue && a.Value.StartPosition.X == endPosition.X && a.Value.StartPosition.Y == endPosition.Y).ToList();

            foreach (var anticipator in anticipatorsToRemove)
            {
                if (anticipator.HasValue)
                {
                    this._anticipatorsByReels.Remove(anticipator);

                    // Each matching record removes at most one flight: the first whose EndPosition
                    // equals endPosition.
                    var renderContent = this._render.RenderedObjectsWithAngle.FirstOrDefault(
                        i => i.EndPosition.X == endPosition.X && i.EndPosition.Y == endPosition.Y);
                    if (renderContent != null)
                    {
                        this._render.RenderedObjectsWithAngle.Remove(renderContent);
                    }

                    // The stop event waits until the last record is gone, because every record
                    // refers to the same node.
                    if (this._anticipatorsByReels.Count == 0)
                    {
                        ((ControlNode)anticipator.Value
                            .Scene.Children[0])
                            .PostStateMachineEvent(this._animationConvention.GetStopStateName());
                    }
                }
            }
        }
    }
}
