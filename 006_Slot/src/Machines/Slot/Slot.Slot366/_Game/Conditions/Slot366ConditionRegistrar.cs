/*
 * Builds the named conditions the Slot366 game state machine checks and registers them with the
 * condition provider. Most are made from shared spin-response conditions (scatter, free spins,
 * respins and their start and end) and bound to the response provider through WrapWithProvider.
 * Others are lambdas that read the response, start-game and spin MaaS providers at the moment they
 * are checked. Respin conditions are further split into single and double mode by looking up the
 * response's mode Id among the known respin modes.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Slots.Common.FeatureChecker;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot366.Conditions
{
	public class Slot366ConditionRegistrar : IConditionRegistrar
	{
		private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;
		private readonly IFeaturesChecker _featuresChecker;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IResponseProvider<IStartGameRoutResponse> _startGameNextRoutProvider;
		private readonly IResponseProvider<IBaseMaasResponse> _spinMaasResponse;

		public Slot366ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, 
			IResponseProvider<IStartGameRoutResponse> startGameNextRoutProvider, 
			ISlot366RespinsInfoProvider respinsInfoProvider, IFeaturesChecker featuresChecker, 
			IResponseProvider<IBaseMaasResponse> spinMaasResponse)
		{
			_responseProvider = responseProvider;
			_startGameNextRoutProvider = startGameNextRoutProvider;
			_respinsInfoProvider = respinsInfoProvider;
			_featuresChecker = featuresChecker;
			_spinMaasResponse = spinMaasResponse;
		}

		public void RegisterConditions(IConditionProvider conditionProvider)
		{
			var isScatterCondition = new IsScatter<SpinResponse>()
			   .WrapWithProvider(_responseProvider);
			var isFreeSpinsCondition = new IsFreeSpins<SpinResponse>();
			var isFreeSpinsStartCondition = new IsFreeSpinsStart<SpinResponse>();
			var isFreeSpinsEndCondition = new IsFreeSpinsEnd<SpinResponse>();
			// True only on the first response with free spins: the current count is above zero and
			// the previous count is exactly zero. With no previous response, ?. yields null, and
			// null == 0 is false, so the condition is false.
			var isFirstFreeSpins = new FuncCondition(() => (_responseProvider.Current.FreeSpins.Count > 0) &&
			(_responseProvider.Previous?.FreeSpins.Count == 0));
			var isReSpinsCondition = new IsReSpins<SpinResponse>();
			var isReSpinsStartCondition = new IsReSpinsStart<SpinResponse>();
			var isReSpinsEndCondition = new IsReSpinsEnd<SpinResponse>();
			// Matches when there is no previous response but the current one still has respins
			// left; a null current gives null > 0, which is false.
			var isReSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, p) =>
			p == null && c?.ReSpinCount > 0);
			// Matches a response that is either in respins or ending them; both mode conditions
			// below build on it.
			var isReSpinsStartOrCondition = isReSpinsCondition.Or(isReSpinsEndCondition)
				.ToResponseCondition<SpinResponse>();

			// Finds the response's ReSpinModeId among the known respin modes. EngineMode 2 selects
			// single mode; an unknown Id gives null, which is not 2, so that response falls into
			// double mode.
			var isCurrentReSpinsMode = new ResponseFuncCondition<SpinResponse>((c, _) =>
				_respinsInfoProvider.RespinModes.FirstOrDefault(x => x.Id == c.ReSpinModeId)?.EngineMode == 2);
			var isReSpinsSingleModeCondition = isReSpinsStartOrCondition
				.And(isCurrentReSpinsMode)
				.ToResponseCondition<SpinResponse>();
			var isReSpinsDoubleModeCondition = isReSpinsStartOrCondition
				.And(isCurrentReSpinsMode.GetInverted())
				.ToResponseCondition<SpinResponse>();

			var isRegularSpin =  new IsRegularSpin<SpinResponse>(isFreeSpinsCondition, isReSpinsStartOrCondition);

			// The start popup condition is the inverse of "free spins or respins", so it holds
			// only on responses with neither.
			var showStartPopup = isFreeSpinsCondition.Or(isReSpinsCondition).GetInverted()
				.Reduce(c => c , _=> null);
			conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
			conditionProvider.RegisterCondition("IsScatter", isScatterCondition);
			conditionProvider.RegisterCondition("IsBuyBonusSegmentAvailable",
				new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.BuyFullScreenPopup)));
			// No spin MaaS response exists yet and the start-game response routes to "spin". The
			// start-game provider's Current is dereferenced without a null check, so it must be
			// set before this is evaluated.
			var IsRespinsRecovery = new FuncCondition(() => _spinMaasResponse.Current == null && _startGameNextRoutProvider.Current.NextRoute == "spin");
			conditionProvider.RegisterCondition("IsRegularSpinsRecovery", IsRespinsRecovery);
			// The same regular-spin condition is registered twice: wrapped with the response
			// provider here, and as a plain response condition under IsBaseGameMode.
			conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpin.ToWrappedShortCondition(_responseProvider));
			conditionProvider.RegisterCondition("IsBaseGameMode", isRegularSpin.ToResponseCondition());
			// Registered without WrapWithProvider, unlike IsFreeSpins on the next line.
			conditionProvider.RegisterCondition("IsFreeSpinMode", isFreeSpinsCondition);
			conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpinsCondition.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStartCondition.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEndCondition.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsFirstFreeSpins", isFirstFreeSpins);
			conditionProvider.RegisterCondition("IsSingleRespinsMode", isReSpinsSingleModeCondition);
			conditionProvider.RegisterCondition("IsDoubleRespinsMode", isReSpinsDoubleModeCondition);
			conditionProvider.RegisterCondition("IsReSpins", isReSpinsCondition.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStartCondition.WrapWithProvider(_responseProvider));
			// Inverse of the wrapped respin-start condition, registered so the state machine can
			// branch on either outcome by name.
			conditionProvider.RegisterCondition("IsNotReSpinsStart", isReSpinsStartCondition.WrapWithProvider(_responseProvider).GetInverted());
			conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEndCondition.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsRecovery.WrapWithProvider(_responseProvider));
		}
	}
}
