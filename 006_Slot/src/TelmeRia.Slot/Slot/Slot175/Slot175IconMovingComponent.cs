/*
 * Base of the reel movers. Initialize must run first: it caches the reel engine, the enumerator
 * (cast, so it must implement IIconMovingEnumerator), the entity component indexes and the moving
 * entities, and it integrates a unit braking curve for each reel. CorrectReel is then called for a
 * reel that has been started again. It swaps each of that reel's entities onto a Back.EaseIn
 * braking whose length is solved from the nudge's steps and the entity's speed. It also records
 * the row, final position and enumeration index, and maps the moved index through CorrectIndex.
 * Braking lengths are cached per reel during one call and reset afterwards.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using System;
    using Monosyne;
    using Monosyne.Entities;
    using Index = Monosyne.Entities.Index;
    using ReelsEngine;
    using ReelsEngine.Components;
    using Monosyne.Utils;
    using TelmeRia.Core;
    using Tweeners = Monosyne.Utils.Tweeners;
    using TelmeRia.Shared.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot109;

    /// <summary>
    /// Moves a reel on by its nudge after the spin: starts the reel again and brakes it so that it stops
    /// the nudge's number of icons further, mapping the moved enumeration indexes to the win tapes.
    /// </summary>
    internal class Slot175IconMovingComponent
    {
        /// <summary>
        /// Precision handed to the integrator for the unit curve.
        /// </summary>
        private const float IntegrationPrecision = 0.0001f;

        private IArrayHolder<Entity> _movables;
        private Index _enumerationIndex;
        private Index _positionIndex;
        private Index _reelIndex;
        private Index _maxVelocityIndex;
        private IReelsConfig _config;
        private readonly IntegrationHelper _integrationHelper = new IntegrationHelper();
        /// <summary>
        /// Per reel: the area under the unit braking curve, which runs for duration 1 from velocity
        /// 1 down to 0.
        /// </summary>
        private float[] _integratedDest;
        /// <summary>
        /// Per reel braking duration for the current CorrectReel call; 0 means it has not been
        /// computed yet.
        /// </summary>
        private float[] _integratedTime;

        protected ReelEngine ReelEngine { get; private set; }

        protected IIconMovingEnumerator IconEnumerator { get; private set; }

        /// <summary>
        /// Start speed of a nudge; the nudger multiplies it by the direction, giving (0, 300) or
        /// (0, -300).
        /// </summary>
        protected Vector2D Velocity { get; } = new Vector2D(0, 300);

        public void Initialize(MachineEnvironment machineEnvironment)
        {
            ReelEngine = machineEnvironment.ReelEngine;
            IconEnumerator = (IIconMovingEnumerator)machineEnvironment.IconEnumerator;
            _config = ReelEngine.ReelConfig;

            _integratedTime = new float[_config.ReelCount];
            _integratedDest = new float[_config.ReelCount];
            // All reels get the same value, because the curve arguments do not depend on the reel.
            for (var reel = 0; reel < _config.ReelCount; reel++)
            {
                var arguments = new VelocityInterpolation()
                    .WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                    .WithTimeFunction(Tweeners.Back.EaseIn);
                _integratedDest[reel] = _integrationHelper.Integrate(arguments, IntegrationPrecision);
            }

            var engine = ReelEngine.EntitiesEngine;
            _enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
            _positionIndex = engine.GetComponentIndex(ComponentNames.Position);
            _reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            _maxVelocityIndex = engine.GetComponentIndex(ComponentNames.MaxVelocity);
            var velocityIndex = engine.GetComponentIndex(ComponentNames.Velocity);
            // Entities that have velocity, position and reel index; CorrectReel scans them on
            // every call.
            _movables = engine.GetEntities(engine.GetFilterByIndex(velocityIndex, _positionIndex, _reelIndex));
        }

        protected void CorrectReel(int reel, MovingData data)
        {
            var entities = _movables.Array;

            foreach (var entity in entities)
            {
                if (entity.Get<int>(_reelIndex) != reel)
                {
                    continue;
                }

                // The entity's acceleration and any braking already calculated are removed before
                // the new braking is added.
                entity.RemoveComponent(ComponentNames.AccelerationInterpolate);
                entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);

                var position = entity.Get<Vector2D>(_positionIndex);
                var maxVelocity = entity.Get<Vector2D>(_maxVelocityIndex);
                // Moving up costs one step fewer: with Direction -1 and negative speed, steps is 0
                // and the entity only travels back its remainder; with Direction 1 and positive
                // speed, steps is 1.
                var steps = maxVelocity.Y < 0 ? Math.Abs(data.Direction) - 1 : Math.Abs(data.Direction);

                // The first entity of the reel sets the duration, and the others on that reel
                // reuse it.
                if (_integratedTime[reel] == 0)
                {
                    // Offset inside the current row; with SymbolSize.Y 100 and Y 250, the offset
                    // is 50.
                    var remainder = position.Y - (float)Math.Floor(position.Y / _config.SymbolSize.Y) * _config.SymbolSize.Y;
                    // Time to cover the distance at full speed: with 1 step, size 100, remainder
                    // 50 and speed 300, (100 - 50) / 300 ≈ 0.167.
                    var time = (steps * _config.SymbolSize.Y - Math.Sign(maxVelocity.Y) * remainder) / Math.Abs(maxVelocity.Y);
                    // Braking for T from speed v covers v·T·area, so T ≈ time / area is a first
                    // estimate.
                    _integratedTime[reel] = time / _integratedDest[reel];

                    var arguments = new VelocityInterpolation()
                        .WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(Tweeners.Back.EaseIn);
                    // Integrates the curve again with a precision scaled to that estimate and
                    // divides once more, which refines the duration.
                    _integratedTime[reel] = time / _integrationHelper.Integrate(arguments, 1f / _integratedTime[reel]);
                }

                var braking = new VelocityInterpolation()
                    .WithParameters(_integratedTime[reel], new Vector2D(0f, maxVelocity.Y), Vector2D.Zero, Vector2D.LinearInterpolation)
                    .WithTimeFunction(Tweeners.Back.EaseIn);

                // Row the entity is in now: 250 / 100 gives row 2, and its final position becomes
                // 2 · 100 = 200.
                var row = (int)Math.Floor(position.Y / _config.SymbolSize.Y);
                // Signed shift of the enumeration index: Direction -1 with 2 steps gives -2.
                var correction = Math.Sign(data.Direction) * steps;
                var enumerationId = entity.Get<uint>(_enumerationIndex);
                CorrectIndex(reel, row, enumerationId, correction);

                entity.AddComponent(ComponentNames.PositionInReel, row);
                entity.AddComponent(ComponentNames.CalculationReadyFlag, true);
                entity.AddComponent(ComponentNames.BrakingInterpolate, braking);
                entity.AddComponent(ComponentNames.FinalPosition, new Vector2D(position.X, row * _config.SymbolSize.Y));
                entity.AddComponent(ComponentNames.FinalEnumerationIndex, (uint)(enumerationId + correction));
            }

            // Resets the cached durations so the next nudge computes its own; the reset is skipped
            // when there are no entities.
            if (entities.Length != 0)
            {
                _integratedTime = new float[_config.ReelCount];
            }
        }

        /// <summary>
        /// Virtual so derived movers can map indexes in their own way; negative rows are not
        /// mapped.
        /// </summary>
        protected virtual void CorrectIndex(int reel, int posInReel, uint enumerationId, int correction)
        {
            if (posInReel >= 0)
            {
                IconEnumerator.SetMappedWinIndex(reel, posInReel, (uint)(enumerationId + correction));
            }
        }
    }
}
