/*
 * Extends the base remove pass, running after the base update. Each watermark entity whose reel
 * and line match a queued point loses its watermark component, and that point leaves the queue.
 */
using TelmeRia.Shared.Slot.Watermarks;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine.EntityTools;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    public class Slot408WatermarkRemoveSystem<T> : WatermarkRemoveSystem<T>
    {
        public Slot408WatermarkRemoveSystem(Engine engine, EntityComponent<T> watermarkComponent,
            EntityComponentCollection components) : base(engine, watermarkComponent, components)
        {
        }

        public override void Update(GameTime time)
        {
            base.Update(time);
            foreach (var entity in _watermarks.Array)
            {
                var position = entity.Get(_components.Cached);
                // An entity without a cached position maps to Point.Zero. The check below skips
                // such entities, so they are never removed here.
                var point = position != null ? new Point(position.ReelIndex, position.LineIndex) : Point.Zero;

                // Iterates a copy because matching points are removed from the queue inside the
                // loop.
                foreach (var p in _watermarksToRemove.ToList())
                {
                    if (position != null && Point.Equals(p, point))
                    {
                        entity.Remove(_watermarkComponent);
                        _watermarksToRemove.Remove(point);
                    }
                }
            }
        }
    }
}
