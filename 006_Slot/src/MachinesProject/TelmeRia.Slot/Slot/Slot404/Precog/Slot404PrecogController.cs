/*
 * Precog controller for Slot404 that disables the start of the precog animation while the
 * "IsFastSpinEnabled" condition is satisfied and defers to the Slot370 logic otherwise.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Features.Precog;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot404.Precog
{
    public class Slot404PrecogController : Slot370PrecogController
    {
        private readonly ICondition _isFastSpinEnabled;
        private readonly ICondition _isWheelGameCondition;

        public Slot404PrecogController(
            IResponseProvider<SpinResponse> responseProvider,
            GameFeatureManager featureManager,
            IFramePulse framePulse,
            IConditionProvider conditionProvider,
            ISlotSceneProvider slotSceneProvider) : base(responseProvider, featureManager, framePulse, conditionProvider, slotSceneProvider)
        {
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
            _isWheelGameCondition = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }

        protected override bool IsStartPrecogAnimation()
        {
            // When fast spin is on, this returns false without consulting the base rules.
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return false;
            }
            
            return base.IsStartPrecogAnimation();
        }
    }
}
