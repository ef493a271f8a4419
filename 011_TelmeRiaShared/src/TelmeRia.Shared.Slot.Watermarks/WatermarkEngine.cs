using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine.EntityTools;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>
    /// Keeps the watermarks on the reel entities: a watermark is a component of the entity under it,
    /// its systems remove the asked ones and hand the rest to the watermark node to draw.
    /// </summary>
    public class WatermarkEngine<T> where T : class
    {
        private const string WatermarkComponentName = "Watermark";

        private readonly Engine _engine;
        private readonly EntityComponentCollection _components;
        private readonly IWatermarkDataProvider<T> _dataProvider;

        protected WatermarkRemoveSystem<T> _removeSystem;

        public EntityComponent<T> Component { get; }

        public WatermarkEngine(Engine engine, IWatermarkNode<T> watermarkNode, EntityComponentCollection components,
            IWatermarkDataProvider<T> dataProvider)
        {
            _engine = engine;
            _components = components;
            _dataProvider = dataProvider;
            Component = new EntityComponent<T>(engine.GetComponentIndex(WatermarkComponentName));

            _removeSystem = new WatermarkRemoveSystem<T>(engine, Component, components);
            InitializeSystem(_removeSystem, -25);
            InitializeSystem(new WatermarkDrawSystem<T>(engine, Component, components, watermarkNode), 25);
        }

        protected void InitializeSystem(AbstractSystem system, int updateOrder)
        {
            system.UpdateOrder = updateOrder;
            system.Register();
        }

        /// <summary>Puts a watermark on each reel icon that carries one.</summary>
        public void SetInitialWatermarks()
        {
            var icons = _dataProvider.WatermarkIcons;
            foreach (var entity in _engine.GetEntities(_engine.GetFilterByIndex(_components.DrawableIndex.Index)).Array)
            {
                var iconId = entity.Get(_components.DrawableIndex);
                if (icons != null && icons.Contains(iconId))
                {
                    entity.Set(Component.Index, _dataProvider.CreateInfo(iconId));
                }
            }
        }

        /// <summary>Puts the won watermark on the icon at the point (reel, line).</summary>
        public void SetWonWatermark(Point point, T info)
        {
            var entity = FindEntity(point);
            entity?.Set(Component.Index, info);
        }

        /// <summary>Takes the watermark off the icon at the point (reel, line) on the next update.</summary>
        public void RemoveWatermark(Point point)
        {
            _removeSystem.RemoveWatermark(point);
        }

        private Entity FindEntity(Point point)
        {
            return _engine.GetEntities(_engine.GetFilterByIndex(_components.ReelIndex.Index, _components.LineIndex.Index)).Array
                .FirstOrDefault(e => e.Get(_components.ReelIndex) == point.X && e.Get(_components.LineIndex) == point.Y);
        }
    }
}
