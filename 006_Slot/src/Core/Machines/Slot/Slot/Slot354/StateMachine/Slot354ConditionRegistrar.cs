/*
 * Builds the named conditions that this machine's state machine and components look up, from
 * generic free-spin and re-spin conditions and from lambdas over the current and previous spin
 * responses. Some are registered as response conditions taking current and previous, some are
 * wrapped with the response provider so they can be checked without arguments, and a few read the
 * provider directly. Lookups by name, such as those in the behavior constructor, need
 * RegisterConditions to have run first.
 */
namespace TelmeRia.Slot.Slot.Slot354.StateMachine
{
	using TelmeRia.Core.Conditions;
	using TelmeRia.Core.ReelNetAPI;

	internal class Slot354ConditionRegistrar
		: IConditionRegistrar
	{
		private readonly IResponseProvider<SpinResponse> _responseProvider;

		public Slot354ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
		{ 
			_responseProvider = responseProvider;
		}

		public void RegisterConditions(IConditionProvider conditionProvider)
		{
			IsFreeSpins<SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
			IsReSpinsEnd<SpinResponse> isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
			IsReSpinsStart<SpinResponse> isReSpinsStart = new IsReSpinsStart<SpinResponse>();
			var isBaseGame = isFreeSpins.GetInverted();
			IsReSpins<SpinResponse> isReSpins = new IsReSpins<SpinResponse>();

			// True only in the base game: the inverted OR turns false whenever free spins or
			// re-spins are active.
			var showStartPopup = isFreeSpins.Or(isReSpins)
				.GetInverted()
				.Reduce(c => c, c => default);

			var isRespinStartOrRespin = isReSpinsStart.Or(isReSpins);

			// Matches recovery: there is no previous response and the current one has a positive
			// ReSpinCount; a null current gives null > 0, which is false.
			var isResponseHasReSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, _) => _ == null && c?.ReSpinCount > 0);

			// With no previous response, this is true when the current response has free spins;
			// otherwise it depends on the previous response having had free spins.
			var respinsReInitCondition = new FuncCondition(() =>
				_responseProvider.Previous == null && _responseProvider.Current.FreeSpins.Count > 0 ||
				_responseProvider.Previous != null && _responseProvider.Previous.FreeSpins.Count > 0 && _responseProvider.Current.FreeSpins.Count >= 0);

			// True only on the spin where ReSpinCount rises from zero, for example previous 0 and
			// current 3. The first response after launch never counts, because Previous is null.
			var isFirstReSpin = new FuncCondition(()=>
			{
				return _responseProvider.Previous != null &&
				       _responseProvider.Previous.ReSpinCount == 0 &&
				       _responseProvider.Current != null &&
				       _responseProvider.Current.ReSpinCount > 0;
			});

			var isSuperfreeSpinStart = new ResponseFuncCondition<SpinResponse>((c, _) =>
				c.freeSpinModeId >= 0);

			conditionProvider.RegisterCondition("IsSuperFreeSpinsMode", isSuperfreeSpinStart.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsBaseGame", isBaseGame.ToResponseCondition());
			// Free spins start when the current response has free spins and the previous had none.
			// A null previous makes the count null, and null == 0 is false, so a restored session
			// does not count as a start.
			conditionProvider.RegisterCondition("IsFreeSpinsStart", new ResponseFuncCondition<SpinResponse>((c, _) => c.FreeSpins.Count > 0 && _?.FreeSpins.Count == 0).WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsFreeSpinsResponseCondition", isFreeSpins);
			conditionProvider.RegisterCondition("IsReSpins", isReSpins);
			conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStart);
			conditionProvider.RegisterCondition("IsRespinStartOrRespin", isRespinStartOrRespin);
			conditionProvider.RegisterCondition("IsFirstReSpin", isFirstReSpin);
			// Combined with IsFirstReSpin, this marks re-spins triggered while free spins are in
			// play.
			conditionProvider.RegisterCondition("IsRsTriggerInFs", respinsReInitCondition.And(isFirstReSpin));
			conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsRsEnd", isReSpinsEnd);
			// Holds only while no previous response exists, that is, on the first response after
			// launch.
			conditionProvider.RegisterCondition("OnStartCondition", new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsReSpinsRecovery", isResponseHasReSpinsRecovery);
			conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
		}
	}
}
