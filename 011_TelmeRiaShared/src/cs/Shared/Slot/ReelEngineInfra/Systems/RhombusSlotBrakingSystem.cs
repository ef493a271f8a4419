/*
 * Braking system that adds a per-reel offset to the data each reel stops with. StopEntity drops
 * the acceleration interpolation and records the entity's position, max velocity and its reel's
 * offset in BrakingCalculationInfo. CalculateOffset asks the offset calculator using the symbol
 * size, the configured line count and that reel's height. RhombusSlotReelEngine calls it too for
 * the starting layout.
 */
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.EntityTools;
using ReelsEngine.Systems;
using Monosyne;
using Monosyne.Entities;

namespace TelmeRia.Shared.Slot.ReelEngineInfra.Systems
{
    internal class RhombusSlotBrakingSystem : BrakingSystem
    {
        protected readonly InternalReelsConfig _internalReelsConfig;
        /// <summary>
        /// Indexed by reel; it needs an entry for every reel index an entity carries.
        /// </summary>
        protected readonly IReadOnlyList<int> _reelsHeight;
        private readonly IRhombusReelEngineOffsetCalculator _offsetCalculator;
        protected readonly IReelsConfig _reelsConfig;

        public RhombusSlotBrakingSystem(Engine engine, 
            InternalReelsConfig internalReelsConfig,
            IReelsConfig reelsConfig,
            IReadOnlyList<int> reelsHeight,
            IRhombusReelEngineOffsetCalculator offsetCalculator,
            EntityComponentCollection components) : base(engine, components)
        {
            _reelsHeight = reelsHeight;
            _offsetCalculator = offsetCalculator;
            _internalReelsConfig = internalReelsConfig;
            _reelsConfig = reelsConfig;
        }


        protected override void StopEntity(Entity entity)
        {
            entity.Remove<VelocityInterpolation>(Components.AccelerationInterpolate);

            var position = entity.Get<Vector2D>(Components.Position);
            var maxVelocity = entity.Get<Vector2D>(Components.MaxVelocity);
            var reelIndex = entity.Get<int>(Components.ReelIndex);

            var offset = CalculateOffset(reelIndex);
            entity.AddComponent(
                ComponentNames.BrakingCalculationInfo,
                new BrakingCalculationInfo { Position = position, Velocity = maxVelocity, Offset = offset });
        }

        /// <summary>
        /// Internal so RhombusSlotReelEngine.ReplacePositions applies the same offset that braking
        /// uses.
        /// </summary>
        internal Vector2D CalculateOffset(int reel) =>
            _offsetCalculator.CalculateOffset(_internalReelsConfig.SymbolSize, _reelsConfig.LineCount, _reelsHeight[reel]);
    }
}
