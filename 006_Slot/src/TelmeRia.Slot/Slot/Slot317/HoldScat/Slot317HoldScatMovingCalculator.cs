/*
 * Works out how a reel that is moving during a hold-scatter nudge should brake to a symbol
 * boundary. CorrectReel takes every movable entity on the reel (one with velocity, position and
 * reel index). It drops the entity's acceleration and braking data and derives a braking time from
 * the reel's distance to the next boundary and its top speed. It then attaches a Back.EaseIn
 * braking interpolation, the target row, the final position and the final enumeration index.
 * IntegratedDest holds, per reel, the integral of the unit ease profile. IntegratedTime is
 * per-reel scratch space that is cleared after each call.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using ReelsEngine;
using ReelsEngine.Components;
using Index = Monosyne.Entities.Index;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
    internal class Slot317HoldScatMovingCalculator
    {
        private readonly Slot317HoldScatRegularEngineProvider _regularEngineProvider;
        /// <summary>
        /// The same integral is computed for every reel, since the ease profile does not depend on
        /// the reel.
        /// </summary>
        private readonly Lazy<float[]> _integratedDest;
        /// <summary>
        /// Zero means no braking time has been computed yet for that reel during the current call.
        /// </summary>
        private readonly Lazy<float[]> _integratedTime;
        private readonly Lazy<Monosyne.Entities.Filter> _movedFilter;
        private readonly Lazy<IArrayHolder<Entity>> _movables;
        private readonly Lazy<Monosyne.Entities.Index> _enumerationIndex;
        private readonly Lazy<Monosyne.Entities.Index> _velocityIndex;
        private readonly Lazy<Monosyne.Entities.Index> _positionIndex;
        private readonly Lazy<Monosyne.Entities.Index> _reelIndex;
        private readonly Lazy<Monosyne.Entities.Index> _maxVelocityIndex;

        private Vector2D SymbolSize => _regularEngineProvider.ReelEngine.ReelConfig.SymbolSize;
        private ReelsEngine.IIconEnumerator IconEnumerator => _regularEngineProvider.IconEnumerator;
        private int ReelCount => _regularEngineProvider.ReelEngine.ReelConfig.ReelCount;

        private float[] IntegratedDest => _integratedDest.Value;
        private float[] IntegratedTime => _integratedTime.Value;

        /// <summary>
        /// Positive, so Math.Sign gives 1 and the final index offset equals nw.
        /// </summary>
        private const int MovingDirection = 1; 
        /// <summary>
        /// Fine step used once per reel when IntegratedDest is built.
        /// </summary>
        private const float IntegrationStep = 0.0001f;
        private readonly IntegrationHelper _integrationHelper = new IntegrationHelper();

        public Slot317HoldScatMovingCalculator(Slot317HoldScatRegularEngineProvider regularEngineProvider)
        {
            _regularEngineProvider = regularEngineProvider;
            _integratedTime = new Lazy<float[]>(CreateIntegratedTime);
            _integratedDest = new Lazy<float[]>(CreateIntegratedDest);

            _enumerationIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex));
            _velocityIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Velocity));
            _positionIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position));
            _reelIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex));
            _maxVelocityIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.MaxVelocity));

            // Matches entities that have velocity, position and reel index, which are the ones the
            // engine moves.
            _movedFilter = new Lazy<Monosyne.Entities.Filter>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetFilterByIndex(
                    new Index[] {_velocityIndex.Value, _positionIndex.Value, _reelIndex.Value}));
            _movables =
                new Lazy<IArrayHolder<Entity>>(() => _regularEngineProvider.ReelEngine.EntitiesEngine.GetEntities(_movedFilter.Value));
        }

        private float[] CreateIntegratedDest()
        {
            var dest = new float[ReelCount];
            for (var i = 0; i < ReelCount; i++)
            {
                // This is a unit-length profile, from velocity one down to zero, with Back.EaseIn
                // timing.
                var interpolation = new VelocityInterpolation().WithParameters(1, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                    .WithTimeFunction(Back.EaseIn);
                dest[i] = _integrationHelper.Integrate(interpolation, IntegrationStep);
            }

            return dest;
        }

        private float[] CreateIntegratedTime() => new float[ReelCount];

        public void CorrectReel(int reel)
        {
            // The filtered set is read once per call. Entities on other reels are skipped inside
            // the loop.
            var movables = _movables.Value;
            Entity[] movables1 = movables.Array;
            foreach (var entity in movables1)
            {
                var entityReel = entity.Get<int>(_reelIndex.Value);

                if (entityReel == reel)
                {
                    // The acceleration and old braking data are removed, so the braking added
                    // below replaces them.
                    entity.RemoveComponent(ComponentNames.AccelerationInterpolate);
                    entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);

                    var position = entity.Get<Vector2D>(_positionIndex.Value);
                    var maxVelocity = entity.Get<Vector2D>(_maxVelocityIndex.Value);

                    // The integer cast treats any stored time below 1 as not yet computed. So the
                    // stored value is reused for later entities on the reel only while its integer
                    // part is nonzero.
                    if ((int) IntegratedTime[reel] == 0)
                    {
                        var y = position.Y;
                        // The offset is the distance past the last symbol boundary. With a symbol
                        // height of 100 and y = 250, it is 50.
                        var winSymbolsOffset = y - (float) Math.Floor((double) (y / SymbolSize.Y)) * SymbolSize.Y;
                        // For positive speed this is the time to the next boundary at full speed:
                        // with a speed of 300, (100 - 50) / 300 ≈ 0.167. For negative speed the
                        // multiplier is 0, so the time is offset / |speed|, which is the time back
                        // to the previous boundary.
                        var time = ((maxVelocity.Y < 0 ? Math.Abs(1) - 1 : Math.Abs(1)) * SymbolSize.Y -
                                    Math.Sign(maxVelocity.Y) * winSymbolsOffset) / Math.Abs(maxVelocity.Y);
                        // First estimate: the free-run time divided by the unit profile integral.
                        // The integral is then recomputed with a step of 1 / estimate, and the
                        // time is divided by that result to give the final braking duration.
                        IntegratedTime[reel] = time / IntegratedDest[reel];
                        var interpolation = new VelocityInterpolation().WithParameters(1, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                            .WithTimeFunction(Back.EaseIn);
                        var ccc = (double) _integrationHelper.Integrate(interpolation, 1f / IntegratedTime[reel]);
                        IntegratedTime[reel] = time / (float) ccc;
                    }

                    var interpolation1 = new VelocityInterpolation().WithParameters(IntegratedTime[reel], new Vector2D(0.0f, maxVelocity.Y)).WithTimeFunction(Back.EaseIn);
                    // This is the row below the position. For y = 250 and height 100, it is row 2,
                    // with final position 200.
                    var finalPositionValue = (int) Math.Floor((double) (position.Y / SymbolSize.Y));
                    // nw is 0 for negative speed and 1 otherwise, so the final enumeration index
                    // moves ahead by one only when the speed is not negative.
                    var nw = maxVelocity.Y < 0.0 ? Math.Abs(1) - 1 : Math.Abs(1);
                    var enw = Math.Sign(MovingDirection) * nw;
                    var enumerationIndex = entity.Get<uint>(_enumerationIndex.Value);

                    // Negative rows get no mapped win index but still receive the braking
                    // components.
                    if (finalPositionValue >= 0)
                    {
                        IconEnumerator.SetMappedWinIndex(reel, finalPositionValue, (uint) ((long) enumerationIndex + enw));
                    }

                    entity.AddComponent(ComponentNames.PositionInReel, finalPositionValue);
                    entity.AddComponent(ComponentNames.CalculationReadyFlag, true);
                    entity.AddComponent(ComponentNames.BrakingInterpolate, interpolation1);
                    entity.AddComponent(ComponentNames.FinalPosition, new Vector2D(position.X, finalPositionValue * SymbolSize.Y));
                    entity.AddComponent(ComponentNames.FinalEnumerationIndex, (uint) ((long) enumerationIndex + enw));
                }
            }

            // Clears every reel's scratch time, so the next call starts again from zero.
            if(movables1.Length != 0)
                this.Fill(this.IntegratedTime, 0.0f);
        }

        private void Fill<T>(T[] data, T value)
        {
            for (int index = 0; index < data.Length; ++index)
                data[index] = value;
        }
    }
}
