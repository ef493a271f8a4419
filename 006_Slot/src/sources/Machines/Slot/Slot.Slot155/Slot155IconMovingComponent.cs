/*
 * Drives the nudge of single reels on the first reel engine. StartMovingProcess spins each listed
 * reel up to a fixed speed. SubscribeCorrectAction waits for each such reel's ReelAccelerated
 * event and calls CorrectReel, which swaps the engine's braking data on that reel's entities for
 * data whose duration comes from the distance to the nudge target. SubscribeSlotStopAction then,
 * on the engine's SlotsStoped event, fills the nudged reels in the view with StaticWinTape and
 * switches that icon's animation. Initialize must run first, because it caches the engine, the
 * component indexes and a per-reel integral of the unit Back.EaseIn curve that CorrectReel scales.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Monosyne.Utils;
using Monosyne;
using ReelsEngine.Components;
using ReelsEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot155 {
    internal class Slot155IconMovingComponent : IIconOperationsComponent {
        #region Consts

        /// <summary>
        /// Integration step used for the unit ease curve in Initialize.
        /// </summary>
        private const float Precision = 0.0001f;
        /// <summary>
        /// Passed to ReelEngine.Start as the acceleration time for each nudged reel.
        /// </summary>
        private const int AccelerationTime = 30;
        /// <summary>
        /// Icon id written into every line of each nudged reel after the stop; the first child of
        /// this icon receives the cycle and default events.
        /// </summary>
        private const int StaticWinTape = 2;
        /// <summary>
        /// Exclusive upper bound on the row for which CorrectReel sets a mapped win index, so only
        /// rows 0 to 2 qualify.
        /// </summary>
        private const int MaxCountIcons = 3;
        private const string CycleEvent = "cycle";
        private const string DefaultEvent = "default";

        #endregion Consts

        #region Public events

        /// <summary>
        /// Raised inside the SlotsStoped handler, after the view reels are rewritten and before the
        /// awaiter is released.
        /// </summary>
        public event Action StopPreNudging;

        #endregion Public events

        #region Methods

        /// <summary>
        /// Caches the first reel engine, its config, the entity component indexes and the filter
        /// for entities that have velocity, position and reel index. It then stores for each reel
        /// the integral of a unit Back.EaseIn interpolation over duration 1 with step Precision,
        /// and CorrectReel divides travel times by it.
        /// </summary>
        public void Initialize(MachineEnvironment environment) {
            _integrationHelper = new IntegrationHelper();
            _machineEnvironment = (MultiEngineMachineEnvironment) environment;
            _stateMachine = environment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
            _reelEngine = _machineEnvironment.MultiReelEngines.ReelEngines[0];

            if (_reelEngine != null) {
                _config = _reelEngine.InternalConfig;
                _iconEnumerator = (IIconMovingEnumerator)_reelEngine.IconEnumerator;
                _enumerationIndex = _reelEngine.EntitiesEngine
                        .GetComponentIndex(ComponentNames.EnumerationIndex);
                _velocityIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Velocity);
                _positionIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
                _reelIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
                _maxVelocityIndex = _reelEngine.EntitiesEngine
                        .GetComponentIndex(ComponentNames.MaxVelocity);
                _movedFilter = _reelEngine.EntitiesEngine
                        .GetFilterByIndex(_velocityIndex, _positionIndex, _reelIndex);
                _movables = _reelEngine.EntitiesEngine.GetEntities(_movedFilter);
            }

            // _integratedTime starts as zeros, and zero marks a reel whose braking duration is not
            // yet computed.
            _integratedTime = new float[_config.ReelCount];
            _integratedDest = new float[_config.ReelCount];

            for (var i = 0; i < _config.ReelCount; i++) {
                var currentTimeFunction = new VelocityInterpolation()
                        .WithParameters(
                                1, Vector2D.One,
                                Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(Back.EaseIn);

                _integratedDest[i] = _integrationHelper.Integrate(currentTimeFunction, Precision);
            }
        }

        public void Deinitialize() {
            _machineEnvironment = null;
        }

        /// <summary>
        /// Adds a ReelAccelerated handler that corrects each nudged reel once. The handler variable
        /// is set to null first so the lambda can refer to itself and unsubscribe.
        /// </summary>
        public void SubscribeCorrectAction(IEnumerable<Slot124NudgingData> movingData) {
            Action<int> correct = null;

            correct = reel => {
                var current = movingData.FirstOrDefault(d => d.Reel == reel);
                var isCorrected = movingData.All(item => item.Corrected);

                // A reel missing from movingData, or a state where every entry is already
                // corrected, detaches the handler; a reel that is already corrected is only
                // skipped.
                if (current == null || isCorrected) {
                    _reelEngine.ReelAccelerated -= correct;
                    return;
                }

                if (current.Corrected) {
                    return;
                }

                // Set before correcting, so a second ReelAccelerated for the same reel does
                // nothing.
                current.Corrected = true;

                // Win tape of value 2, the same as StaticWinTape, repeated once per line.
                var winTape = Enumerable.Repeat(2, _machineEnvironment.ReelConfig.LineCount);

                _iconEnumerator.SetWinTapes(current.Reel, winTape);

                CorrectReel(current.Reel, movingData);
                // Nudging is switched off for this reel once its braking data is in place;
                // StartMovingProcess switched it on only for negative directions.
                _iconEnumerator.SetNudgingActive(current.Reel, false);
            };

            _reelEngine.ReelAccelerated += correct;
        }

        /// <summary>
        /// Adds a one-shot SlotsStoped handler that rewrites the current response's view reels,
        /// posts CycleEvent to the StaticWinTape icon's first child and raises StopPreNudging. It
        /// then arms a one-shot ReelAccelerated handler that posts DefaultEvent, and last it
        /// releases the awaiter so the waiting caller resumes.
        /// </summary>
        public void SubscribeSlotStopAction(Awaiter<bool> awaiter,
                IEnumerable<Slot124NudgingData> movingData, Task task,
                Func<Awaiter<bool>, IEnumerable<Slot124NudgingData>, Task> callBack) {
            Action stop = null;
            Action<int> reset = null;

            stop = () => {
                // Detached first, so the handler runs only for the next stop.
                _reelEngine.SlotsStoped -= stop;

                var viewReels = _stateMachine.Stop.CurrentResponse.ViewReels;

                foreach (var data in movingData) {
                    var reel = data.Reel;

                    for (var i = 0; i < _machineEnvironment.ReelConfig.LineCount; i++) {
                        // Every line of each nudged reel shows StaticWinTape, matching the win
                        // tape set in SubscribeCorrectAction.
                        viewReels[reel][i] = StaticWinTape;
                    }
                }

                ((ControlNode) _reelEngine.IconModel.Icon(StaticWinTape, true, 0).Children[0])
                        .PostStateMachineEvent(CycleEvent);

                StopPreNudging.Invoke();

                // reset is subscribed only here, so the icon goes back to its default state on the
                // first reel acceleration after this stop.
                _reelEngine.ReelAccelerated += reset;

                awaiter.Release();
            };
            reset = reel => {
                _reelEngine.ReelAccelerated -= reset;
                ((ControlNode) _reelEngine.IconModel.Icon(StaticWinTape, true, 0).Children[0])
                        .PostStateMachineEvent(DefaultEvent);
            };

            _reelEngine.SlotsStoped += stop;
        }

        /// <summary>
        /// For every movable entity on the reel, swaps the acceleration and braking-calculation
        /// components for ready braking data: a Back.EaseIn interpolation from the max Y velocity
        /// to zero, a target row, a final position and a final enumeration index. The duration is
        /// computed once per reel in each call and shared by all entities of that reel.
        /// </summary>
        public void CorrectReel(int reel, IEnumerable<Slot124NudgingData> movingData) {
            var entities = _movables.Array;

            for (var i = 0; i < entities.Length; i++) {
                if (entities[i].Get<Int32>(_reelIndex) != reel) {
                    continue;
                }

                entities[i].RemoveComponent(ComponentNames.AccelerationInterpolate);
                entities[i].RemoveComponent(ComponentNames.BrakingCalculationInfo);

                var position = entities[i].Get<Vector2D>(_positionIndex);
                var maxVelocity = entities[i].Get<Vector2D>(_maxVelocityIndex);
                // First throws if movingData has no entry for this reel.
                var reelData = movingData.First(item => item.Reel == reel);
                VelocityInterpolation updatedAccelerationInterpolate;

                // Only the first entity of the reel computes the duration, and later entities
                // reuse _integratedTime[reel].
                if (_integratedTime[reel] == 0f) {
                    var currentY = position.Y;
                    // Offset of the entity inside its symbol cell, in [0, SymbolSize.Y), even for
                    // negative positions.
                    var realCurrentY = currentY -
                            (float) Math.Floor(currentY / _config.SymbolSize.Y) * _config.SymbolSize.Y;

                    // Travel time at max speed. With positive velocity the entity covers
                    // |Direction| symbols minus the offset, and with negative velocity it covers
                    // |Direction|-1 symbols plus the offset. Example: symbol height 100, Y 250,
                    // velocity 360 and Direction 2 give offset 50, distance 200-50=150 and time
                    // about 0.417; velocity -360 with Direction -2 gives 100+50=150 and the same
                    // time.
                    var time = (((maxVelocity.Y < 0 ? Math.Abs(reelData.Direction) - 1
                         : Math.Abs(reelData.Direction)) * _config.SymbolSize.Y -
                         Math.Sign(maxVelocity.Y) * realCurrentY) / Math.Abs(maxVelocity.Y));

                    // Time divided by the unit curve's integral gives a first estimate of the
                    // duration.
                    _integratedTime[reel] = time / _integratedDest[reel];

                    var currentTimeFunction = new VelocityInterpolation()
                        .WithParameters(
                                1, Vector2D.One,
                                Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(Back.EaseIn);

                    // The curve is integrated again with a step of 1/estimate, and the time
                    // divided by that result becomes the duration used below.
                    var newCalculatedIntegrated =
                             _integrationHelper.Integrate(currentTimeFunction,
                             1 / _integratedTime[reel]);

                    _integratedTime[reel] = time / newCalculatedIntegrated;
                }

                updatedAccelerationInterpolate = new VelocityInterpolation()
                                .WithParameters(_integratedTime[reel],
                        new Vector2D(0, maxVelocity.Y),
                        Vector2D.Zero,
                        Vector2D.LinearInterpolation)
                                .WithTimeFunction(Back.EaseIn);

                // Row the entity lies in now; it becomes both PositionInReel and the FinalPosition
                // Y (row times symbol height). For example, Y 250 with height 100 gives row 2 and
                // final Y 200.
                var finalPositionInReel = (int) Math.Floor(position.Y / _config.SymbolSize.Y);
                var direction = maxVelocity.Y < 0 ? Math.Abs(reelData.Direction) - 1
                         : Math.Abs(reelData.Direction) ;

                // Signed number of symbols the enumeration moves: the same step count as in the
                // travel time, with the sign of Direction. For example, Direction -2 with negative
                // velocity gives -1.
                var newEnumerationIndex = Math.Sign(reelData.Direction) * direction;
                var currentEnumerationIndex = entities[i].Get<UInt32>(_enumerationIndex);

                if (finalPositionInReel >= 0 && finalPositionInReel < MaxCountIcons) {
                    _iconEnumerator.SetMappedWinIndex(reel, finalPositionInReel,
                            (UInt32) (currentEnumerationIndex + newEnumerationIndex));
                }

                entities[i].AddComponent(ComponentNames.PositionInReel, finalPositionInReel);
                entities[i].AddComponent(ComponentNames.CalculationReadyFlag, true);
                entities[i].AddComponent(ComponentNames.BrakingInterpolate,
                        updatedAccelerationInterpolate);
                entities[i].AddComponent(ComponentNames.FinalPosition,
                    new Vector2D(position.X, finalPositionInReel * _config.SymbolSize.Y));
                entities[i].AddComponent(ComponentNames.FinalEnumerationIndex,
                        (UInt32) (currentEnumerationIndex + newEnumerationIndex));
            }

            // Clears the durations so the next call recomputes them; with no movable entities the
            // array is left as it was.
            if (entities.Length > 0) {
                _integratedTime = new float[_config.ReelCount];
            }
        }

        /// <summary>
        /// Starts each listed reel at speed (0, 360). A negative Direction reverses the speed and
        /// turns nudging on, while a Direction of zero counts as positive.
        /// </summary>
        public void StartMovingProcess(IEnumerable<Slot124NudgingData> movingData) {
            foreach (var data in movingData) {
                var velocity = new Vector2D(_velocity.X, _velocity.Y);

                if (data.Direction < 0) {
                    _iconEnumerator.SetNudgingActive(data.Reel, true);
                    velocity *= -1;
                }

                _reelEngine.Start(data.Reel, velocity, AccelerationTime);
            }
        }

        #endregion Methods

        #region Fileds

        /// <summary>
        /// Base start speed; StartMovingProcess copies it into a new vector before negating.
        /// </summary>
        private readonly Vector2D _velocity = new Vector2D(0, 360);

        private IArrayHolder<Entity> _movables;
        private InternalReelsConfig _config;
        private Index _enumerationIndex;
        private Index _velocityIndex;
        private Index _positionIndex;
        private Index _reelIndex;
        private Index _maxVelocityIndex;
        private Filter _movedFilter;
        private IntegrationHelper _integrationHelper;
        /// <summary>
        /// Per-reel integral of the unit ease curve, filled by Initialize.
        /// </summary>
        private float[] _integratedDest;
        /// <summary>
        /// Per-reel cache of braking durations for CorrectReel, where zero means not yet computed.
        /// </summary>
        private float[] _integratedTime;
        private ReelEngine _reelEngine;
        private IIconMovingEnumerator _iconEnumerator;
        private IGameStateMachine<SpinResponse> _stateMachine;
        private MultiEngineMachineEnvironment _machineEnvironment;

        #endregion Fileds
    }
}
