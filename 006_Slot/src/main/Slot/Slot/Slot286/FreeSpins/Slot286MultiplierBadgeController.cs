/*
 * Decides whether the multiplier badge is shown and with which value. ShowBadge acts only under
 * the "IsOneOfMultiplier" condition and reads the value from the current response, while HideBadge
 * resets the badge unconditionally.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286MultiplierBadgeController
    {
        private readonly ICondition _isMultiplier;
        private readonly Slot286MultiplierBadgeControl _multiplierBadgeControl;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286MultiplierBadgeController(
            Slot286MultiplierBadgeControl multiplierBadgeControl,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
        {
            _multiplierBadgeControl = multiplierBadgeControl;
            _responseProvider = responseProvider;
            _isMultiplier = conditionProvider.GetCondition<ICondition>("IsOneOfMultiplier");
        }

        /// <summary>
        /// When the condition fails nothing changes, so a badge shown earlier stays as it was.
        /// </summary>
        public void ShowBadge()
        {
            if (!_isMultiplier.IsSatisfied())
            {
                return;
            }

            var multiplier = GetJackpotMultiplier();
            _multiplierBadgeControl.SetMultiplier(multiplier);
            _multiplierBadgeControl.SetShowState();
        }

        public void HideBadge()
        {
            _multiplierBadgeControl.SetDefaultState();
        }

        /// <summary>
        /// Returns the WIN_MULTIPLIER feature value when the response has that feature, otherwise
        /// 1. The response is read without a null check.
        /// </summary>
        private int GetJackpotMultiplier()
        {
            const int defaultValue = 1;
            var currentResponse = _responseProvider.Current;

            return currentResponse.IsFeatureExists("WIN_MULTIPLIER")
                ? currentResponse.GetWonMultiplierFeature().MultiplierValue
                : defaultValue;
        }
    }
}
