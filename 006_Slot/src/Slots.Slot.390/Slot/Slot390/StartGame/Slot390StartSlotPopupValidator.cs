/*
 * Decides whether the start-of-slot popup may show. It is allowed only on a spin response with no
 * bonus, no scatter and no free spins, and only when neither the mini-game condition nor the
 * re-spins recovery condition holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Slot.Slot390.Conditions;

namespace TelmeRia.Slot.Slot.Slot390.StartGame
{
    public class Slot390StartSlotPopupValidator : IStartSlotPopupValidator
    {
        private readonly ICondition _miniGame;
        private readonly IResponseCondition<SpinResponse> _isRespins;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot390StartSlotPopupValidator(IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
            _miniGame = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsMiniGame);
            // The re-spins condition is evaluated against the provider's current and previous
            // responses, not against the response passed to IsEnable.
            _isRespins = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsRecovery");
        }

        public bool IsEnable(SpinResponse current)
        {
            // FreeSpins must be non-null here, because Count is read directly.
            return !current.IsBonus &&
                   !current.IsScatter &&
                   current.FreeSpins.Count == 0 &&
                   !_miniGame.IsSatisfied() &&
                   !_isRespins.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
        }
    }
}
