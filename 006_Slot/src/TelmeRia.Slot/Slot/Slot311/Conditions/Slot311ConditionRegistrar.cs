/*
 * Registers this slot's named spin-response conditions with a condition provider. They combine
 * stock free spin, respin, bonus and scatter checks with bonus room ids from the puzzle config,
 * the start-game response and the bet manager. Several lambdas ignore their arguments and read the
 * response provider when evaluated, so their results follow its Current and Previous rather than
 * the responses passed in.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
namespace TelmeRia.Slot.Slot.Slot311.Conditions
{
	public class Slot311ConditionRegistrar : IConditionRegistrar
	{
		private readonly IBetManagerProvider _betManagerProvider;

		private readonly IStartGameResponseProvider _startGameResponseProvider;

		private readonly IResponseProvider<SpinResponse> _responseProvider;

		private readonly Slot311PuzzleConfig _puzzleConfig;

		public Slot311ConditionRegistrar(IBetManagerProvider betManagerProvider, IStartGameResponseProvider startGameResponseProvider, IResponseProvider<SpinResponse> responseProvider, Slot311PuzzleConfig puzzleConfig)
		{
			_betManagerProvider = betManagerProvider;
			_startGameResponseProvider = startGameResponseProvider;
			_responseProvider = responseProvider;
			_puzzleConfig = puzzleConfig;
		}

		public void RegisterConditions(IConditionProvider conditionProvider)
		{
			// Mini game: true when the provider's current response is a bonus in room
			// MiniGameBonusRoomId; the c and p arguments are unused.
			ResponseFuncCondition<SpinResponse> responseFuncCondition = new ResponseFuncCondition<SpinResponse>((SpinResponse c, SpinResponse p) => _responseProvider.Current.IsBonus && _responseProvider.Current.BonusRoom == _puzzleConfig.MiniGameBonusRoomId);
			IsFreeSpins<SpinResponse> condition = new IsFreeSpins<SpinResponse>();
			IsReSpins<SpinResponse> condition2 = new IsReSpins<SpinResponse>();
			IsBonus<SpinResponse> condition3 = new IsBonus<SpinResponse>();
			// Recovery: true when there is no previous response and the start-game response
			// already has a bonus.
			ResponseFuncCondition<SpinResponse> responseFuncCondition2 = new ResponseFuncCondition<SpinResponse>((SpinResponse c, SpinResponse p) => _responseProvider.Previous == null && _startGameResponseProvider.Response.HasBonus);
			// The start popup holds only when none of free spins, respins, mini game, bonus or
			// recovery holds. The OR chain is inverted and then reduced with the selectors c => c
			// and c => null.
			ICondition<SpinResponse> condition4 = condition.Or(condition2).Or(responseFuncCondition).Or(condition3)
				.Or(responseFuncCondition2)
				.GetInverted()
				.Reduce((SpinResponse c) => c, (SpinResponse c) => null);
			// The registered "IsBonus" also matches responses whose BonusRoom is FinalBonusRoomId,
			// which condition3 alone does not.
			conditionProvider.RegisterCondition("IsBonus", condition3.Or(new ResponseFuncCondition<SpinResponse>((SpinResponse c, SpinResponse p) => c.BonusRoom == _puzzleConfig.FinalBonusRoomId)));
			conditionProvider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>(IsRandomSoundNeedToPlay));
			conditionProvider.RegisterCondition("IsRegularSpins", new IsRegularSpin<SpinResponse>(condition, condition2));
			conditionProvider.RegisterCondition("IsScatter", new IsScatter<SpinResponse>());
			conditionProvider.RegisterCondition("ShowStartPopup", condition4);
			conditionProvider.RegisterCondition("IsBonusRecovery", responseFuncCondition2.WrapWithProvider(_responseProvider));
			// Retrigger popup: true only when a previous response exists and its CurrentFreeSpins
			// is above zero.
			conditionProvider.RegisterCondition(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup, new ResponseFuncCondition<SpinResponse>((SpinResponse c, SpinResponse p) => p != null && p.CurrentFreeSpins > 0).WrapWithProvider(_responseProvider));
			conditionProvider.RegisterCondition("IsMiniGame", responseFuncCondition);
		}

		/// <summary>
		/// The comparison is strict: with TotalFeatureValue 100, a plain spin winning 150 plays the
		/// sound and one winning 100 does not. Free spin, respin and bonus wins never play it.
		/// </summary>
		private bool IsRandomSoundNeedToPlay(SpinResponse response)
		{
			return response.WinAmount > _betManagerProvider.BetManager.TotalFeatureValue && response.WinType != ExtraWinType.Free && response.WinType != ExtraWinType.Respin && !response.IsBonus;
		}
	}
}
