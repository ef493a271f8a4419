/*
 * Drives the reel-shift feature. When a listed reel accelerates, its win tape is filled with one
 * wild symbol, and every moving entity on that reel gets a braking curve that lands it a set
 * number of symbol steps away. When a listed reel stops, its "nudging" animation is stopped and
 * the StopLighting and StartSticky events fire. When all slots stop, sticky icons restart
 * "repeated", the fade overlay is removed, and the big video plays if there are at least three
 * records and it is loaded; otherwise the awaiter is released. The three Subscribe methods share
 * one MovingData list and mutate its Corrected, IsAnimStopped and Direction fields; each handler
 * detaches itself when its condition is met.
 */
using System;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using ReelsEngine.Components;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109IconMovingComponent
    {
        /// <summary>
        /// Step size for integrating the unit-duration braking curve in the constructor.
        /// </summary>
        private const float IntegrationPrecision = 0.0001f;

        /// <summary>
        /// Live set of entities that have velocity, position and reel index components, meaning the
        /// ones moving on the reels.
        /// </summary>
        private readonly IArrayHolder<Entity> _movables;

        private readonly ReelsEngine.InternalReelsConfig _config;

        private readonly Index _enumerationIndex;
        private readonly Index _positionIndex;
        private readonly Index _reelIndex;
        private readonly Index _maxVelocityIndex;

        private readonly IntegrationHelper _integrationHelper = new IntegrationHelper();

        private MachineEnvironment _machineEnvironment;
        private Slot109BigVideoComponent _bigVideoComponent;

        private FadeWidgetNode _fadeScene;

        /// <summary>
        /// Per-reel braking duration for the current correction; zero means not yet computed.
        /// </summary>
        private float[] _integratedTime;
        /// <summary>
        /// Per-reel area under a Back.EaseIn velocity curve of duration 1 and start velocity 1;
        /// every reel gets the same value.
        /// </summary>
        private readonly float[] _integratedDest;

        public Slot109IconMovingComponent(
            MachineEnvironment environment,
            Slot109BigVideoComponent bigVideoComponent)
        {
            _machineEnvironment = environment;
            _bigVideoComponent = bigVideoComponent;

            if (environment.ReelEngine != null)
            {
                _config = environment.ReelEngine.InternalConfig;

                var engine = environment.ReelEngine.EntitiesEngine;
                _enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
                _positionIndex = engine.GetComponentIndex(ComponentNames.Position);
                _reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
                _maxVelocityIndex = engine.GetComponentIndex(ComponentNames.MaxVelocity);

                var velocityIndex = engine.GetComponentIndex(ComponentNames.Velocity);
                var movableFilter = engine.GetFilterByIndex(velocityIndex, _positionIndex, _reelIndex);

                _movables = engine.GetEntities(movableFilter);
            }

            _integratedTime = new float[_config.ReelCount];
            _integratedDest = new float[_config.ReelCount];
            // Used later to scale the real braking time so the eased curve covers the needed
            // distance.
            for (var i = 0; i < _config.ReelCount; i++)
            {
                var f = new VelocityInterpolation()
                    .WithParameters(
                        1,
                        Vector2D.One,
                        Vector2D.Zero,
                        Vector2D.LinearInterpolation)
                    .WithTimeFunction(Back.EaseIn);
                _integratedDest[i] = _integrationHelper.Integrate(f, IntegrationPrecision);
            }
        }

        public void Deinitialize()
        {
            _bigVideoComponent = null;
            _machineEnvironment = null;
            _fadeScene = null;
        }

        public void SubscribeCorrectAction(List<MovingData> zeusMovingData, Slot109SymbolEnumerator iconEnumerator)
        {
            void OnReelAccelerated(int reel)
            {
                // A reel without a record, or every record already corrected, detaches this
                // handler.
                var data = zeusMovingData.Find(d => d.Reel == reel);
                if (data == null || zeusMovingData.All(item => item.Corrected))
                {
                    _machineEnvironment.ReelEngine.ReelAccelerated -= OnReelAccelerated;
                    return;
                }

                if (data.Corrected)
                {
                    return;
                }

                data.Corrected = true;
                // Regular free spins use symbol 2, otherwise 14, the two super symbols; the reel's
                // win tape is filled with four copies before the entities are corrected.
                var symbol = _machineEnvironment.SlotState.IsRegularFreespins ? 2 : 14;
                iconEnumerator.SetWinTapes(data.Reel, Enumerable.Repeat(symbol, 4));
                CorrectReel(data.Reel, iconEnumerator, zeusMovingData);
            }

            _machineEnvironment.ReelEngine.ReelAccelerated += OnReelAccelerated;
        }

        public void SubscribeReelStopAction(List<MovingData> zeusMovingData)
        {
            void OnReelStoped(int reel)
            {
                // Detaches on a reel without a record or once every record has its animation
                // stopped; a record is handled at most once.
                var data = zeusMovingData.Find(f => f.Reel == reel);
                if (data == null || zeusMovingData.All(d => d.IsAnimStopped))
                {
                    _machineEnvironment.ReelEngine.ReelStoped -= OnReelStoped;
                    return;
                }

                if (data.IsAnimStopped)
                {
                    return;
                }

                data.IsAnimStopped = true;
                var entity = _machineEnvironment.ReelEngine.GetForceStopedEntity(data.Reel);
                _machineEnvironment.ReelEngine.StopAnimation(entity, "nudging");

                // StopLighting listeners still see the original Direction; it is zeroed before
                // StartSticky, so IsMovingItem then reports false.
                StopLighting?.Invoke(data);

                data.Direction = 0;
                StartSticky?.Invoke(data);
            }

            _machineEnvironment.ReelEngine.ReelStoped += OnReelStoped;
        }

        public event Action<MovingData> StopLighting;
        public event Action<MovingData> StartSticky;

        public void SubscribeSlotStopAction(
            List<MovingData> zeusMovingData,
            Awaiter<bool> animAwaiter)
        {
            void OnSlotsStoped()
            {
                // Detaches first, so the handler runs for one slot stop only, even when the list
                // is empty.
                _machineEnvironment.ReelEngine.SlotsStoped -= OnSlotsStoped;
                if (zeusMovingData.Count == 0)
                {
                    return;
                }
                _machineEnvironment.ReelEngine.StopAllAnimations();
                RestoreZeusAnimations();
                RemoveFading();

                // With fewer than three records or no loaded video the awaiter is released here;
                // otherwise this handler does not release it.
                if (zeusMovingData.Count < 3 || !_bigVideoComponent.IsLoaded)
                {
                    animAwaiter.Release();
                    return;
                }

                // If the video is already running, the sticky icons are left in place and play is
                // not posted again; the returned task is not awaited.
                if (!_bigVideoComponent.IsAnimating)
                {
                    _machineEnvironment.ReelEngine
                        .EntitiesEngine
                        .RemoveAllStickyIconEntities();

                    _bigVideoComponent.RunAnimationAsync();
                }
            }

            _machineEnvironment.ReelEngine.SlotsStoped += OnSlotsStoped;
        }

        public void CorrectReel(int reel, Slot109SymbolEnumerator iconEnumerator, List<MovingData> zeusMovingsData)
        {
            var movablesArray = _movables.Array;

            foreach (var entity in movablesArray)
            {
                if (entity.Get<int>(_reelIndex) != reel)
                {
                    continue;
                }

                // Drops the engine's acceleration and braking-calculation components so the
                // components added below define how this entity stops.
                entity.RemoveComponent(ComponentNames.AccelerationInterpolate);
                entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);
                
                var pos = entity.Get<Vector2D>(_positionIndex);
                var maxVelocity = entity.Get<Vector2D>(_maxVelocityIndex);
                var data = zeusMovingsData.Find(item => item.Reel == reel);

                // The duration is computed for the first entity on the reel and reused for the
                // rest, so all of them brake over the same time.
                if (_integratedTime[reel] == 0)
                {
                    var y = pos.Y;
                    // Offset into the current symbol cell; with symbol height 100 and y = 250,
                    // Floor(2.5) = 2 gives a remainder of 50.
                    var yRemainder = y - (float) Math.Floor(y / _config.SymbolSize.Y) * _config.SymbolSize.Y;
                    // Time at full speed to travel |Direction| cells (one fewer when velocity is
                    // negative), corrected by the cell offset. E.g. Direction 3, velocity -1000,
                    // height 100, remainder 50: (2*100 + 50) / 1000 = 0.25.
                    var distance = ((maxVelocity.Y < 0
                                        ? Math.Abs(data.Direction) - 1
                                        : Math.Abs(data.Direction)) * _config.SymbolSize.Y
                                    - Math.Sign(maxVelocity.Y) * yRemainder)
                                   / Math.Abs(maxVelocity.Y);
                    // The first estimate divides by the unit-curve area; it is refined by
                    // integrating the curve again with step 1/estimate and dividing the distance
                    // by that result.
                    _integratedTime[reel] = distance / _integratedDest[reel];

                    var v = new VelocityInterpolation()
                        .WithParameters(
                            1,
                            Vector2D.One,
                            Vector2D.Zero,
                            Vector2D.LinearInterpolation)
                        .WithTimeFunction(Back.EaseIn);
                    var finTime = _integrationHelper.Integrate(v, 1 / _integratedTime[reel]);
                    _integratedTime[reel] = distance / finTime;
                }

                // Braking eases the vertical velocity from maxVelocity.Y to zero over the computed
                // duration.
                var breakingIterp = new VelocityInterpolation()
                    .WithParameters(
                        _integratedTime[reel],
                        new Vector2D(0, maxVelocity.Y),
                        Vector2D.Zero,
                        Vector2D.LinearInterpolation)
                    .WithTimeFunction(Back.EaseIn);

                // Cell index by floor division, so a negative y gives a negative cell.
                var position = (int) Math.Floor(pos.Y / _config.SymbolSize.Y);
                var steps = (maxVelocity.Y < 0
                                ? Math.Abs(data.Direction) - 1
                                : Math.Abs(data.Direction));
                // The sign of Direction sets which way the enumeration shifts; the magnitude uses
                // the same one-fewer rule for negative velocity as the distance.
                var directedSteps = Math.Sign(data.Direction) * steps;
                var enumeration = entity.Get<uint>(_enumerationIndex);

                // Cells at negative positions are not mapped into the win indices but still
                // receive the final components below.
                if (position >= 0)
                {
                    iconEnumerator.SetMappedWinIndex(reel, position, (uint)(enumeration + directedSteps));
                }

                entity.AddComponent(ComponentNames.PositionInReel, position);
                entity.AddComponent(ComponentNames.CalculationReadyFlag, true);
                entity.AddComponent(ComponentNames.BrakingInterpolate, breakingIterp);
                // Snaps y to the top of the current cell and keeps x.
                entity.AddComponent(ComponentNames.FinalPosition,
                    new Vector2D(pos.X, position * _config.SymbolSize.Y));
                entity.AddComponent(ComponentNames.FinalEnumerationIndex, (uint)(enumeration + directedSteps));
            }

            // A fresh zeroed array makes the next correction of any reel recompute its duration.
            if (movablesArray.Length > 0)
            {
                _integratedTime = new float[_config.ReelCount];
            }
        }

        public void AddFading()
        {
            // Attaches a 0.3 fade overlay to the icon node of the current super symbol and stores
            // it for RemoveFading to detach and destroy.
            var id = GetIconId();
            var holder = (ContainerNode)_machineEnvironment.ReelEngine.IconModel.Icon(id) as ContainerNode;
            _fadeScene = new FadeWidgetNode(holder.Game, 0.3f);
            holder.AddChild(_fadeScene);
        }

        private void RemoveFading()
        {
            var id = GetIconId();
            var holder = (ContainerNode)_machineEnvironment.ReelEngine.IconModel.Icon(id) as ContainerNode;
            holder.RemoveChild(_fadeScene, ComponentRemoveMode.Destroy);
            _fadeScene = null;
        }

        private int GetIconId()
        {
            // Picks the ComplexIndex of super symbol 2 in regular free spins, otherwise of super
            // symbol 14.
            if (_machineEnvironment.SlotState.IsRegularFreespins)
            {
                return _machineEnvironment
                    .SlotParams
                    .SuperSymbols
                    .Find(dr => dr.Index == 2)
                    .ComplexIndex;
            }

            return _machineEnvironment
                .SlotParams
                .SuperSymbols
                .Find(dr => dr.Index == 14)
                .ComplexIndex;
        }

        private void RestoreZeusAnimations()
        {
            // Restarts "repeated" on every sticky entity, because StopAllAnimations has just
            // stopped them.
            var stickyEntities = _machineEnvironment
                .ReelEngine
                .EntitiesEngine
                .GetStickyEntities()
                .Array;
            foreach (var entity in stickyEntities)
            {
                _machineEnvironment.ReelEngine.StartAnimation(entity, "repeated");
            }
        }
    }
}
