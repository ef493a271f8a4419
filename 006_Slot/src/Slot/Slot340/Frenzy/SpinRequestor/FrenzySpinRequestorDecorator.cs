/*
 * Chooses which requestor sends a spin. When IsFrenzy or IsFrenzyRecovery holds, the extended
 * requestor is used; otherwise the call passes to the standard requestor. Both conditions are
 * looked up once in the constructor.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SpinRequestor.Spin;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.SpinRequestor {
	internal class FrenzySpinRequestorDecorator : ISpinRequestor<SpinResponse> {
		private readonly ExtendedSpinRequestor _extendedSpinRequestor;
		private readonly ISpinRequestor<SpinResponse> _standardSpinRequestor;
		private readonly ICondition _isFrenzy;
		private readonly ICondition _isFrenzyRecovery;

		public FrenzySpinRequestorDecorator(ExtendedSpinRequestor extendedSpinRequestor,
			ISpinRequestor<SpinResponse> standardSpinRequestor, IConditionProvider conditionProvider) {
			_extendedSpinRequestor = extendedSpinRequestor;
			_standardSpinRequestor = standardSpinRequestor;
			_isFrenzy = conditionProvider.GetCondition<ICondition>("IsFrenzy");
			_isFrenzyRecovery = conditionProvider.GetCondition<ICondition>("IsFrenzyRecovery");
		}

		public Task<SpinResponse> DoRequest() {
			// The combined condition is checked on every request, so entering or leaving frenzy
			// takes effect on the next spin without rebuilding the decorator.
			if (!(_isFrenzy.Or(_isFrenzyRecovery).IsSatisfied())) {
				return _standardSpinRequestor.DoRequest();
			}
			
			return _extendedSpinRequestor.DoRequest();
		}
	}
}
