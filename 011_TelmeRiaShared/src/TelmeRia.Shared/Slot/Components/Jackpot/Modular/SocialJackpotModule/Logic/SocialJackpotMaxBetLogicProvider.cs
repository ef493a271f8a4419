/*
 * Picks the social jackpot pool that the current total bet plays for, and reads that pool's index,
 * minimum bet and amount. At or above the bet manager's MinMaxBet the highest pool is chosen.
 * Below it, the first pool whose bet range holds the bet is chosen. A lookup that finds no pool
 * logs a feature error and opens the something-went-wrong popup without waiting for it; the
 * properties then return 0.
 */
using System.Linq;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Managers;
using Monosyne;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.BlockingAction;
using Slots.Common.Machines.SocialJackpot.PoolInfo;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic
{
	/// <summary>
	/// The pool of the social jackpot that the current total bet plays for: the highest pool at max bet, else the pool
	/// whose bet range holds the bet (SocialJackpotAverageBetLogicProvider is the same with the average bet).
	/// </summary>
	public class SocialJackpotMaxBetLogicProvider : ISocialJackpotMaxBetLogicProvider
	{
		private readonly IStageHolder _stageHolder;
		private readonly GameFeatureManager _betManager;
		private readonly IMachineOpenPopupManager _popupManager;
		private readonly ISocialJackpotDataProvider _dataProvider;
		private readonly IFeaturesErrorsEventStream _errorsEventStream;

		/// <summary>
		/// Read at each use, so every property reflects the bet at the moment it is read.
		/// </summary>
		private long Bet => _betManager.TotalFeatureValue;

		/// <summary>
		/// For example, with MinMaxBet 1000 a bet of 1000 or 1200 counts as max bet. It then picks
		/// the highest pool even if that pool's range would not hold the bet.
		/// </summary>
		private bool IsMaxBet => Bet >= _betManager.MinMaxBet;

		/// <summary>
		/// Each of these properties runs a fresh lookup. A missing pool therefore logs and opens
		/// the popup once for every property read.
		/// </summary>
		public int CurrentPoolIndex => GetCurrentPoolInfo()?.PoolIndex ?? 0;

		public double CurrentPoolBet => GetCurrentPoolInfo()?.BetRange?.MinBet ?? 0.0;

		public double CurrentPoolAmount => GetCurrentPoolInfo()?.Amount ?? 0.0;

		public double GetPoolBet(int poolIndex) => GetPoolInfo(poolIndex)?.BetRange?.MinBet ?? 0.0;

		public SocialJackpotMaxBetLogicProvider(IStageHolder stageHolder, GameFeatureManager betManager, IMachineOpenPopupManager popupManager, ISocialJackpotDataProvider dataProvider, IFeaturesErrorsEventStream errorsEventStream)
		{
			_stageHolder = stageHolder;
			_betManager = betManager;
			_popupManager = popupManager;
			_dataProvider = dataProvider;
			_errorsEventStream = errorsEventStream;
		}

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
			var poolInfo = _dataProvider.PrizePools.FirstOrDefault(x => IsMaxBet ? x.IsHighestPool : x.BetRange.IsInRange(Bet));

			if (poolInfo == null)
			{
				var message = $"GetCurrentPoolInfo(): Unable to find pool for bet. Bet = {Bet}, IsMaxBet = {IsMaxBet}";
				LogError(message);
				ShowErrorPopup();
			}

			return poolInfo;
		}

		/// <summary>
		/// The caller does not wait for the popup. If the stage is cancelled, the
		/// OperationCanceledException is swallowed and the wait ends without an error.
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
		/// When the pool does not match, amount is left unchanged, so a caller passing every pool
		/// in turn ends with the matching pool's amount. Unlike the lookups, this method logs
		/// nothing when no pool matches.
		/// </summary>
		public void UpdateAmount(ISocialJackpotPrizePoolInfo poolInfo, ref double amount)
		{
			if (IsMaxBet)
			{
				if (poolInfo.IsHighestPool)
					amount = poolInfo.Amount;
			}
			else if (poolInfo.BetRange.IsInRange(Bet))
			{
				amount = poolInfo.Amount;
			}
		}
	}
}
