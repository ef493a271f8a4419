/*
 * An entity system that rebuilds the watermark node's drawable list on each update. It adds one
 * entry for every entity that carries the watermark component, pairing the entity's position with
 * its watermark info. The watermark engine registers it with update order 25 and the remove system
 * with -25, so the removals of a frame are applied before the list is rebuilt. The node then draws
 * that list.
 */
using Monosyne;
using Monosyne.Entities;
using ReelsEngine.EntityTools;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>Hands the watermarks of the reel entities, at the entities' positions, to the watermark node.</summary>
    public class WatermarkDrawSystem<T> : AbstractSystem where T : class
    {
        private readonly EntityComponent<T> _watermarkComponent;
        private readonly EntityComponentCollection _components;
        private readonly IWatermarkNode<T> _watermarkNode;
        private readonly IArrayHolder<Entity> _watermarks;

        public WatermarkDrawSystem(Engine engine, EntityComponent<T> watermarkComponent, EntityComponentCollection components,
            IWatermarkNode<T> watermarkNode) : base(engine)
        {
            _watermarkComponent = watermarkComponent;
            _components = components;
            _watermarkNode = watermarkNode;
            // The filter selects the entities that carry the watermark component's index.
            _watermarks = engine.GetEntities(engine.GetFilterByIndex(watermarkComponent.Index));
        }

        public override void Update(GameTime time)
        {
            base.Update(time);
            var drawable = _watermarkNode.DrawableWatermarks;
            // Clearing first leaves only this update's watermarks in the list; without it each
            // frame would append duplicates, and removed watermarks would go on being drawn.
            drawable.Clear();
            foreach (var entity in _watermarks.Array)
            {
                drawable.Add(new WatermarkInfo<T>
                {
                    Position = entity.Get(_components.Position),
                    Info = entity.Get(_watermarkComponent)
                });
            }
        }
    }
}
