/*
 * Decides whether the start-slot popup may show. It is allowed only for a plain spin: no bonus, no
 * scatter, no free spins, and not a re-spin recovery.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot400.Features.WelcomeSlotPopup
{
    public class Slot400StartSlotPopupValidator : IStartSlotPopupValidator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseCondition<SpinResponse> _isReSpins;

        public Slot400StartSlotPopupValidator(
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
            _isReSpins = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsRecovery");
        }

        public bool IsEnable(SpinResponse current)
        {
            // The bonus, scatter and free-spin flags come from the argument, while the recovery
            // condition is checked against the provider's current and previous responses.
            return (!current.IsBonus && !current.IsScatter && current.FreeSpins.Count == 0 &&
                   !_isReSpins.IsSatisfied(_responseProvider.Current, _responseProvider.Previous));
        }
    }
}
