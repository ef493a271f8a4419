/*
 * Overrides the Slot377 regular spin start only while the IsFastSpinEnabled condition holds. In
 * that case spin speed becomes 6500, or 2000 when the coordinate system height is 480 or less, and
 * acceleration lasts 100. Otherwise both values come from the base class.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine;
using static TelmeRia.Shared.Utils;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.ActionProviders;

namespace TelmeRia.Slot.Slot.Slot411.ActionProviders
{
    /// <summary>
    /// Provides animation for slot 411 start scroll
    /// </summary>
    public class Slot411StartRegularSpinActionProvider : Slot377StartRegularSpinActionProvider
    {
        private readonly ICondition _isFastSpin;

        private const int FastSpinSpeed = 6500;
        private const int FastSpinAccelerationDuration = 100;

        private const int SlowerFastSpinSpeed = 2000;

        private const int MaxHeightThreshold = 480;

        public Slot411StartRegularSpinActionProvider(IMultiReelEngine multiReelEngine,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            Slot377CashIconsProcessor cashIconsProcessor,
            IConditionProvider conditionProvider) : base(multiReelEngine, gameConfig, soundModel, linesObject, cashIconsProcessor)
        {
            // The condition is looked up once here, but IsSatisfied is checked on every call, so a
            // change takes effect on the next call.
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        protected override int SpinSpeed()
        {
            if (_isFastSpin.IsSatisfied())
            {
                // The check is inclusive, so a height of exactly 480 already gets the slower 2000.
                if (CoordinateSystem.Height <= MaxHeightThreshold)
                {
                    return SlowerFastSpinSpeed;
                }

                return FastSpinSpeed;
            }
            
            return base.SpinSpeed();
        }
        
        protected override int AccelerationDuration()
        {
            if (_isFastSpin.IsSatisfied())
            {
                return FastSpinAccelerationDuration;
            }
            
            return base.AccelerationDuration();
        }
    }
}
