/*
 * Queues watermark removals by reel and line and applies them on the next update. RemoveWatermark
 * adds a point once, and Update walks the entities that carry the watermark component. For each
 * entity whose (reel, line) matches a queued point, it takes the component off and drops that
 * point from the queue. A point with no matching watermarked entity stays queued and is applied on
 * a later update once such an entity shows up.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine.EntityTools;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Takes the asked watermarks off their reel entities.</summary>
    public class WatermarkRemoveSystem<T> : AbstractSystem
    {
        protected readonly EntityComponent<T> _watermarkComponent;
        protected readonly EntityComponentCollection _components;
        protected readonly IArrayHolder<Entity> _watermarks;
        protected readonly List<Point> _watermarksToRemove = new List<Point>();

        public WatermarkRemoveSystem(Engine engine, EntityComponent<T> watermarkComponent, EntityComponentCollection components)
            : base(engine)
        {
            _watermarkComponent = watermarkComponent;
            _components = components;
            _watermarks = engine.GetEntities(engine.GetFilterByIndex(watermarkComponent.Index));
        }

        public void RemoveWatermark(Point point)
        {
            // A point already queued is not added again, so asking twice for the same spot still
            // queues it only once.
            if (!_watermarksToRemove.Contains(point))
            {
                _watermarksToRemove.Add(point);
            }
        }

        public override void Update(GameTime time)
        {
            base.Update(time);
            foreach (var entity in _watermarks.Array)
            {
                var point = new Point(entity.Get(_components.ReelIndex), entity.Get(_components.LineIndex));
                if (_watermarksToRemove.Remove(point))
                {
                    entity.Remove(_watermarkComponent);
                }
            }
        }
    }
}
