/*
 * Changes reel spin-up timing for slot 399 while fast spin is on, and otherwise keeps the slot 361
 * behaviour. It looks up the condition named "IsFastSpinEnabled" once at construction and
 * re-checks it on every speed or acceleration query. A change in that condition therefore applies
 * from the next query onward.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.Slot.Slot361;
using TelmeRia.Slot.Slot.Slot361.ActionProviders;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;

namespace TelmeRia.Slot.Slot.Slot399.ActionProviders
{
    public class Slot399RegularSlotStartActionProvider : Slot361RegularSlotStartActionProvider
    {
        /// <summary>
        /// Looked up once from the condition provider; `IsSatisfied` is evaluated again on each
        /// query.
        /// </summary>
        private readonly ICondition _isFastSpin;
        private const int FastSpinSpeed = 6500;
        private const int FastSpinAccelerationDuration = 100;
        /// <summary>
        /// Used in place of `FastSpinSpeed` when the screen height is at or below
        /// `MaxHeightThreshold`.
        /// </summary>
        private const int SlowerFastSpinSpeed = 2000;
        private const int MaxHeightThreshold = 480;

        public Slot399RegularSlotStartActionProvider(IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel, IMultiEngineReelsLinesObject linesObject, IMultiGameConfig gameConfig,
            Slot361ParamsConfig paramsConfig, ISlotStateProvider slotStateProvider,
            Slot361KnightFrameComponent frameController, Slot361CancellationToken cancellationToken, Slot361AnimationAggregatorController animationAggregatorController, IConditionProvider conditionProvider)
            : base(multiReelEngine, soundModel, linesObject, gameConfig, paramsConfig, slotStateProvider,
                frameController, cancellationToken, animationAggregatorController)
        {
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        /// <summary>
        /// The fast-spin speed is the same for every reel index; only the base path uses `index`.
        /// </summary>
        protected override int SpinSpeed(int index)
        {
            if (_isFastSpin.IsSatisfied())
            {
                // A height of exactly 480 is not greater than the threshold, so it gets 2000. A
                // height of 481 gets 6500.
                return CoordinateSystem.Height > MaxHeightThreshold ? FastSpinSpeed : SlowerFastSpinSpeed;
            }
            return base.SpinSpeed(index);
        }

        /// <summary>
        /// Under fast spin, every reel accelerates over 100 regardless of index.
        /// </summary>
        protected override int AccelerationDuration(int index)
        {
            if (_isFastSpin.IsSatisfied())
            {
                return FastSpinAccelerationDuration;
            }
            return base.AccelerationDuration(index);
        }
    }
}
