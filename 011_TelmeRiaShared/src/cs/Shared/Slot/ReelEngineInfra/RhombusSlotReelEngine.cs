/*
 * Reel engine whose reels each have their own height. CreateSystems swaps the base braking system
 * for a RhombusSlotBrakingSystem and rebuilds the command system around it. CreateEntities then
 * remaps the entity cache and moves every entity by its reel's offset from that braking system. As
 * a result, the starting layout and the braking stops use the same per-reel offsets.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.Systems;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Shared.Slot.ReelEngineInfra
{
    internal class RhombusSlotReelEngine :  ReelEngine, IRhombusReelEngine
    {
        /// <summary>
        /// Indexed by reel; the braking system reads one height per reel index.
        /// </summary>
        private readonly IReadOnlyList<int> _reelsHeight;

        public IRhombusReelEngineOffsetCalculator OffsetCalculator { get; }

        protected RhombusSlotBrakingSystem RhombusSlotBrakingSystem;

        public RhombusSlotReelEngine(Game game,
            IReelsIconsObject iconRenderObject,
            IReelsIconsObject animIconRenderObject,
            IIconModel iconModel,
            IReelsConfig config,
            IIconEnumerator iconEnumerator,
            IReadOnlyList<int> reelsHeight,
            IRhombusReelEngineOffsetCalculator offsetCalculator,
            bool fixFirstLineShift = false)
            : base(
                game,
                iconRenderObject,
                animIconRenderObject,
                iconModel,
                config,
                iconEnumerator,
                fixFirstLineShift)
        {
            _reelsHeight = reelsHeight;
            OffsetCalculator = offsetCalculator;
        }

        /// <summary>
        /// Virtual so a subclass can supply other heights; the braking system receives this value,
        /// not _reelsHeight directly.
        /// </summary>
        public virtual IReadOnlyList<int> ReelsColumnsHeight => _reelsHeight;

        protected override void CreateEntities()
        {
            // CreateRhombus uses RhombusSlotBrakingSystem, so it relies on CreateSystems having
            // run before the entities are created.
            base.CreateEntities();
            CreateRhombus();
        }

        protected override void CreateSystems()
        {
            base.CreateSystems();
            
            // The old braking system is unregistered and its DirectionChange handler detached, so
            // it stops updating and no longer calls into this engine.
            BrakingSystem.Unregister();
            BrakingSystem.DirectionChange -= OnReelDirectionChange;
            RhombusSlotBrakingSystem = CreateRhombusSlotBrakingSystem();
            BrakingSystem = RhombusSlotBrakingSystem;
            BrakingSystem.DirectionChange += OnReelDirectionChange;
            
            // The command system takes the braking system in its constructor, so it is rebuilt to
            // reference the new one.
            CommandSystem.Unregister();
            CommandSystem = new CommandSystem(EntitiesEngine, AnimationSystem, BrakingSystem, AccelerationSystem,
                RenderSystem);

            // Update orders are assigned before either system is registered.
            CommandSystem.UpdateOrder = 100;
            BrakingSystem.UpdateOrder = 400;
            BrakingSystem.Register();
            CommandSystem.Register();
        }

        protected virtual RhombusSlotBrakingSystem CreateRhombusSlotBrakingSystem() =>
            new RhombusSlotBrakingSystem(EntitiesEngine, InternalConfig, ReelConfig, ReelsColumnsHeight,
                OffsetCalculator, EntityComponents);

        protected virtual void CreateRhombus()
        {
            var tempCache = new DefaultEntityCache(ReelConfig.ReelCount);
            var rhombusOffset = IconEnumerator is SymbolEnumerator
                ? InternalConfig.LineCount - ReelConfig.LineCount
                : 0;

            for (var reel = 0; reel < InternalConfig.ReelCount; reel++)
            {
                for (var line = InternalConfig.LineCount - 1; line >= 0; line--)
                {
                    var index = line - rhombusOffset;
                    tempCache[reel, line] = AfterBrakingSystem.EntityCache[reel, index];
                }
            }

            ReplacePositions(tempCache);
        }

        private void ReplacePositions(DefaultEntityCache tempCache)
        {
            // The position component index is looked up once for all entities.
            var positionIndex = EntitiesEngine.GetComponentIndex(ComponentNames.Position);

            for (var reel = 0; reel < InternalConfig.ReelCount; reel++)
            {
                var offset = RhombusSlotBrakingSystem.CalculateOffset(reel);

                foreach (var entity in tempCache[reel])
                {
                    var position = entity.Get<Vector2D>(positionIndex);
                    // The reel's offset is subtracted, e.g. offset (0, 100) moves an entity at (x,
                    // 250) to (x, 150).
                    entity.AddComponent(ComponentNames.Position, position - offset);
                }
            }
        }
    }
}
