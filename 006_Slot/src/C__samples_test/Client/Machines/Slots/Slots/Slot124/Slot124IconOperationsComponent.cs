/*
 * Makes reels move a set number of symbols so a nudging icon lands as a full column.
 * StartMovingProcess spins each listed reel up or down. The first ReelAccelerated event for a
 * listed reel marks it corrected, fills its win tape with the nudging icon, and calls CorrectReel.
 * CorrectReel replaces the reel entities' braking with an eased deceleration, timed to stop after
 * exactly the remaining distance, with snapped final positions and enumeration indexes.
 * SubscribeSlotStopAction runs a callback once, on the next SlotsStoped. Initialize must run
 * before any of these; it precomputes one integral per reel and sets up the entity indexes.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using ReelsEngine;
    using ReelsEngine.Components;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Monosyne.Entities;
    using Index = Monosyne.Entities.Index;
    using Monosyne.Utils;
    using Tweeners = Monosyne.Utils.Tweeners;
    using Slot.Slot109;
    using Slots.Common.Utils;
    using Core;
    using Shared.Slot.EnvironmentComponents;
    using Slots.Common.Utils.Machines;

    public class Slot124IconOperationsComponent : IIconOperationsComponent
    {
        protected ReelEngine _reelEngine;
        protected IIconMovingEnumerator _iconEnumerator;
        protected MachineEnvironment _machineEnvironment;
        protected ActionLauncher _actionLauncher;

        /// <summary>
        /// Base nudge speed; StartMovingProcess uses Y minus 60, so reels move at 300 downward or
        /// -300 upward.
        /// </summary>
        private readonly Vector2D _velocity = new Vector2D(0, 360);

        #region Moving items initialization

        private IArrayHolder<Entity> _movables;
        private Index _enumerationIndex;
        private Index _velocityIndex;
        private Index _positionIndex;
        private Index _reelIndex;
        private Index _maxVelocityIndex;
        private Filter _movedFilter;

        private IntegrationHelper _integrationHelper;

        /// <summary>
        /// Per reel, the value IntegrationHelper returns for the unit Back.EaseIn velocity curve;
        /// CorrectReel uses it to turn a distance-based time into a first time scale.
        /// </summary>
        private float[] _integratedDest;
        /// <summary>
        /// Per-reel braking duration; a value whose int cast is 0 means it is not computed yet, and
        /// the array is cleared after each correction that touched entities.
        /// </summary>
        private float[] _integratedTime;

        private IReelsConfig _config;

        #endregion

        public void Initialize(MachineEnvironment machineEnvironment)
        {
            _machineEnvironment = machineEnvironment;

            InitReelEngine();

            _config = _reelEngine.ReelConfig;
            var reelCount = _config.ReelCount;
            _integratedTime = new float[reelCount];
            _integratedDest = new float[reelCount];

            _integrationHelper = new IntegrationHelper();

            // Every reel gets the same integral, because the curve arguments do not depend on the
            // reel.
            for (int reel = 0; reel < reelCount; reel++)
            {
                var arguments = new VelocityInterpolation()
                    .WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                    .WithTimeFunction(Tweeners.Back.EaseIn);

                _integratedDest[reel] = _integrationHelper.Integrate(arguments, 0.0001f);
            }

            // Runs after the reel engine is set, since the indexes come from its entity engine; it
            // is virtual so subclasses can add their own indexes.
            InitializeEntitiesIndexes(_reelEngine.EntitiesEngine);

            InitIconEnumerator();

            _actionLauncher = new ActionLauncher(machineEnvironment.GameScene.Game.FramePulse);
        }

        protected virtual void InitReelEngine()
        {
            _reelEngine = _machineEnvironment.ReelEngine;
        }

        protected virtual void InitIconEnumerator()
        {
            // Throws InvalidCastException if the environment's enumerator does not implement
            // IIconMovingEnumerator.
            _iconEnumerator = (IIconMovingEnumerator)_machineEnvironment.IconEnumerator;
        }

        protected virtual void InitializeEntitiesIndexes(Engine entitiesEngine)
        {
            _enumerationIndex = entitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
            _velocityIndex = entitiesEngine.GetComponentIndex(ComponentNames.Velocity);
            _positionIndex = entitiesEngine.GetComponentIndex(ComponentNames.Position);
            _reelIndex = entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            _maxVelocityIndex = entitiesEngine.GetComponentIndex(ComponentNames.MaxVelocity);
            // Moving entities are those with velocity, position and reel components; CorrectReel
            // reads _movables.Array on each call.
            _movedFilter = entitiesEngine.GetFilterByIndex(new[] { _velocityIndex, _positionIndex, _reelIndex });
            _movables = entitiesEngine.GetEntities(_movedFilter);
        }

        public void Deinitialize()
        {
            _actionLauncher?.Dispose();
        }

        public void StartMovingProcess(IEnumerable<Slot124NudgingData> movableItems)
        {
            foreach (var item in movableItems)
            {
                // Rebuilt for each item so negating it for one reel cannot affect the next.
                Vector2D velocity = new Vector2D(_velocity.X, _velocity.Y - 60);

                // Negative directions move the reel the other way and switch the enumerator into
                // nudging mode for that reel; the mode is switched off after correction.
                if (item.Direction < 0)
                {
                    _iconEnumerator.SetNudgingActive(item.Reel, true);
                    velocity *= -1f;
                }

                _reelEngine.Start(item.Reel, velocity, 30);
            }
        }

        public void SubscribeCorrectAction(IEnumerable<Slot124NudgingData> movableItems)
        {
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            Action<int> correct = null;

            correct = reel =>
            {
                var reelToFix = movableItems.FirstOrDefault(d => d.Reel == reel);

                // The handler unsubscribes itself if the event is for a reel that is not listed or
                // if every item is already corrected.
                if (reelToFix == null || movableItems.All(item => item.Corrected))
                {
                    _reelEngine.ReelAccelerated -= correct;
                    return;
                }
                // Repeat accelerated events for a reel that is already corrected do nothing.
                if (reelToFix.Corrected) return;
                {
                    reelToFix.Corrected = true;
                    // Filling all LineCount positions of the win tape with the nudging icon makes
                    // the reel stop on a full column of it.
                    _iconEnumerator.SetWinTapes(reelToFix.Reel, Enumerable.Repeat(reelToFix.IconIndex, _config.LineCount));
                    CorrectReel(reelToFix);
                    _iconEnumerator.SetNudgingActive(reelToFix.Reel, false);
                }
            };

            _reelEngine.ReelAccelerated += correct;
        }

        public void SubscribeSlotStopAction(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> movableItems,
            Task task, Func<Awaiter<bool>, IEnumerable<Slot124NudgingData>, Task> callBack)
        {
            Action stop = null;

            // One-shot: it unsubscribes before awaiting the callback, so later SlotsStoped events
            // do not start the callback again.
            stop = async () =>
            {
                _reelEngine.SlotsStoped -= stop;
                await callBack(awaiter, movableItems);
            };

            _reelEngine.SlotsStoped += stop;
        }

        /// <summary>
        /// Handles every moving entity on the item's reel. The first entity computes the braking
        /// time and the others on that reel reuse it.
        /// </summary>
        private void CorrectReel(MovingData movableItem)
        {
            var entities = _movables.Array;

            foreach (var entity in entities)
            {
                int reel = movableItem.Reel;

                if (entity.Get<int>(_reelIndex) != reel)
                {
                    continue;
                }

                entity.RemoveComponent(ComponentNames.AccelerationInterpolate);
                entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);

                var position = entity.Get<Vector2D>(_positionIndex);
                var maxVelocity = entity.Get<Vector2D>(_maxVelocityIndex);

                VelocityInterpolation targetPosArg;

                // Recomputed whenever the stored time truncates to 0, which also covers times
                // below 1.
                if ((int)_integratedTime[reel] == 0)
                {
                    float currentVerticalPos = position.Y;
                    // Offset into the current symbol, i.e. the position modulo symbol height: Y =
                    // 350 with height 100 gives 50.
                    float incrementPosValue = currentVerticalPos -
                                              ((float)Math.Floor(currentVerticalPos / _config.SymbolSize.Y)) *
                                              _config.SymbolSize.Y;
                    // Whole symbols still to travel; with negative velocity one fewer. Direction
                    // -2 moving at -300 gives 1; Direction +2 gives 2.
                    float rest = maxVelocity.Y < 0
                        ? Math.Abs(movableItem.Direction) - 1
                        : Math.Abs(movableItem.Direction);
                    // Remaining distance over speed: rest 1, height 100, offset 50 at -300 gives
                    // (100 + 50) / 300 = 0.5; Direction +2 at 300 gives (200 - 50) / 300 = 0.5.
                    float time = (rest * _config.SymbolSize.Y - Math.Sign(maxVelocity.Y) * incrementPosValue) /
                                 Math.Abs(maxVelocity.Y);

                    // First estimate scaled by the precomputed integral; it is then refined by
                    // integrating again with its inverse and dividing the raw time by that result.
                    _integratedTime[reel] = time / _integratedDest[reel];

                    var integratedArgs = new VelocityInterpolation()
                        .WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(Tweeners.Back.EaseIn);

                    float actualTimeMult = _integrationHelper.Integrate(integratedArgs, 1f / _integratedTime[reel]);

                    _integratedTime[reel] = time / actualTimeMult;
                }

                // Decelerates from the reel's maximum vertical speed to zero over the computed
                // time, eased with Back.EaseIn.
                targetPosArg = new VelocityInterpolation()
                    .WithParameters(_integratedTime[reel], new Vector2D(0f, maxVelocity.Y),
                        Vector2D.Zero, Vector2D.LinearInterpolation)
                    .WithTimeFunction(Tweeners.Back.EaseIn);

                // Row index from position: 350 / 100 gives row 3, and positions above zero give
                // negative rows, such as -50 giving -1.
                int row = (int)Math.Floor(position.Y / _config.SymbolSize.Y);
                var rows = maxVelocity.Y < 0
                    ? Math.Abs(movableItem.Direction) - 1
                    : Math.Abs(movableItem.Direction);
                // Signed symbol shift applied to the enumeration index: Direction -2 at negative
                // velocity gives rows 1 and shift -1.
                var direction = Math.Sign(movableItem.Direction) * rows;
                uint enumerationIndex = entity.Get<uint>(_enumerationIndex);
                // Negative rows get no mapped win index, but their final components are still
                // added below.
                if (row >= 0)
                {
                    _iconEnumerator.SetMappedWinIndex(reel, row,
                        (uint)(enumerationIndex + direction));
                }

                entity.AddComponent(ComponentNames.PositionInReel, row);

                entity.AddComponent(ComponentNames.CalculationReadyFlag, true);
                entity.AddComponent(ComponentNames.BrakingInterpolate, targetPosArg);

                // Snaps the stop point to the row's top edge: row 3 with height 100 stops at Y =
                // 300.
                entity.AddComponent(ComponentNames.FinalPosition,
                    new Vector2D(position.X, row * _config.SymbolSize.Y));
                entity.AddComponent(ComponentNames.FinalEnumerationIndex,
                    (uint)(enumerationIndex + direction));
            }
            // Clears every reel's time so the next correction computes a new one.
            if (entities.Length != 0)
                _integratedTime = new float[_config.ReelCount];
        }
    }
}
