/*
 * Picks the social jackpot prize pool that applies to the player's bet and reports that pool's
 * index, minimum bet and amount. The bet comes from the "AverageBetSocialJackpot" value in shared
 * slot storage when that tag exists, and from the feature manager's total otherwise. A failed
 * lookup logs a social jackpot feature error, starts a warning popup without waiting for it, and
 * returns null, which the public properties turn into 0.
 */
using System.Linq;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.SharedServices;
using Monosyne;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.BlockingAction;
using Slots.Common.Machines.SocialJackpot.PoolInfo;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic
{
	public class SocialJackpotAverageBetLogicProvider : ISocialJackpotMaxBetLogicProvider
	{
		private readonly IStageHolder _stageHolder;
		private readonly GameFeatureManager _betManager;
		private readonly IMachineOpenPopupManager _popupManager;
		private readonly ISocialJackpotDataProvider _dataProvider;
		private readonly IFeaturesErrorsEventStream _errorsEventStream;
		private readonly ISlotSharedDataStorage _sharedDataStorage;

		/// <summary>
		/// Read again from storage on every access. Example: with no stored tag and a feature total
		/// of 200, Bet is 200.
		/// </summary>
		private long Bet => _sharedDataStorage.ContainsTag("AverageBetSocialJackpot")
			? _sharedDataStorage.Get<long>("AverageBetSocialJackpot")
			: _betManager.TotalFeatureValue;

		/// <summary>
		/// Re-evaluated on each use; a bet equal to MinMaxBet already counts as max bet.
		/// </summary>
		private bool IsMaxBet => Bet >= _betManager.MinMaxBet;

		/// <summary>
		/// A failed lookup gives 0 here and 0.0 in the properties below, after the error has
		/// already been logged and the popup started.
		/// </summary>
		public int CurrentPoolIndex => GetCurrentPoolInfo()?.PoolIndex ?? 0;

		public double CurrentPoolBet => GetCurrentPoolInfo()?.BetRange?.MinBet ?? 0.0;

		public double CurrentPoolAmount => GetCurrentPoolInfo()?.Amount ?? 0.0;

		public double GetPoolBet(int poolIndex) => GetPoolInfo(poolIndex)?.BetRange?.MinBet ?? 0.0;

		public SocialJackpotAverageBetLogicProvider(IStageHolder stageHolder, GameFeatureManager betManager, IMachineOpenPopupManager popupManager, ISocialJackpotDataProvider dataProvider, IFeaturesErrorsEventStream errorsEventStream, ISlotSharedDataStorage sharedDataStorage)
		{
			_stageHolder = stageHolder;
			_betManager = betManager;
			_popupManager = popupManager;
			_dataProvider = dataProvider;
			_errorsEventStream = errorsEventStream;
			_sharedDataStorage = sharedDataStorage;
		}

		/// <summary>
		/// Takes the first pool whose PoolIndex matches; later pools with the same index are
		/// ignored.
		/// </summary>
		private ISocialJackpotPrizePoolInfo GetPoolInfo(int poolIndex)
		{
			var poolInfo = _dataProvider.PrizePools.FirstOrDefault(x => x.PoolIndex == poolIndex);

			if (poolInfo == null)
			{
				var message = $"GetPoolInfo(): Unable to find pool with index. Index = {poolIndex}";
				LogError(message);
				ShowErrorPopup();
			}

			return poolInfo;
		}

		private ISocialJackpotPrizePoolInfo GetCurrentPoolInfo()
		{
			long averageBet = _sharedDataStorage.ContainsTag("AverageBetSocialJackpot")
				? _sharedDataStorage.Get<long>("AverageBetSocialJackpot")
				: 0;
			// Both branches end on the stored average when the tag is present and on the manager's
			// total when it is absent.
			long displayBet = averageBet > 0 ? averageBet : Bet;
			// Example: with MinMaxBet 1000 and a bet of 400, the first pool whose range contains
			// 400 wins; with a bet of 1000, ranges are ignored and the first pool flagged
			// IsHighestPool wins.
			var poolInfo = _dataProvider.PrizePools.FirstOrDefault(x => IsMaxBet ? x.IsHighestPool : x.BetRange.IsInRange(displayBet));

			if (poolInfo == null)
			{
				var message = $"GetCurrentPoolInfo(): Unable to find pool for bet. Bet = {displayBet}, IsMaxBet = {IsMaxBet}";
				LogError(message);
				ShowErrorPopup();
			}

			return poolInfo;
		}

		/// <summary>
		/// Callers do not await this, so the lookup returns null before the popup shows; a
		/// cancelled stage token ends the wait quietly instead of throwing out of the async void
		/// method.
		/// </summary>
		private async void ShowErrorPopup()
		{
			try
			{
				var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
				await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, cancellationToken, BlockingActionCommandType.WarningPopup, true, BlockingActionSource.Popup);
			}
			catch (System.OperationCanceledException)
			{
			}
		}

		private void LogError(string message)
		{
			_errorsEventStream.LogFeatureError(GameErrorsEventType.FeatureErrors_SocialJackpot, message, null);
		}

		/// <summary>
		/// Overwrites amount only when poolInfo is the pool that the lookup rule would pick for the
		/// current bet; otherwise the caller's value is left as it was. Example: not at max bet,
		/// bet 400, and a pool covering 400 with Amount 5000 sets amount to 5000.
		/// </summary>
		public void UpdateAmount(ISocialJackpotPrizePoolInfo poolInfo, ref double amount)
		{
			long averageBet = _sharedDataStorage.ContainsTag("AverageBetSocialJackpot")
				? _sharedDataStorage.Get<long>("AverageBetSocialJackpot")
				: 0;
			long displayBet = averageBet != 0 ? averageBet : Bet;
			if (IsMaxBet)
			{
				if (poolInfo.IsHighestPool)
					amount = poolInfo.Amount;
			}
			else if (poolInfo.BetRange.IsInRange(displayBet))
			{
				amount = poolInfo.Amount;
			}
		}
	}
}
