/*
 * Runs the re-spin step for the processor registered under ReSpinType, both after a live spin and
 * when a game is restored. ProcessAsync reads counters and social jackpot data from the start-game
 * response on recovery and from the spin response otherwise. It then processes sticky icons,
 * switches the view reels, may play the "red" scatter upgrade, disables or updates counters, and
 * finally shows any awarded social jackpot on its game field. RemoveIcons is called by the
 * end-of-re-spins worker to clear sticky icons once the round ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Processors
{
	public class Slot400GreenRedReSpinProcessor : ISlot336ReSpinProcessor
	{
		private readonly Slot320MovedPositionViewReelsSwitcher _viewReelsSwitcher;
		private readonly ISlot336StickyIconProcessor _stickyIconProcessor;
		private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
		private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
		private readonly Slot336ReSpinCounterController _reSpinCounterController;
		private readonly ISlot336ScatterUpgradeController _scatterUpgradeController;
		private readonly Slot336GameFieldController _gameFieldController;
		private readonly Slot336ReSpinConfig _reSpinConfig;
		private readonly ICondition _isBeginReSpinsOrRecovery;
		/// <summary>
		/// Built from the injected processors keyed by their Type. ToDictionary throws if two
		/// processors share a Type, and ProcessAsync only ever looks up the "red" entry.
		/// </summary>
		private readonly Dictionary<string, ISlot336ScatterUpgradeProcessor> _scatterUpgradeProcessorDictionary;
		/// <summary>
		/// The end-of-re-spins and recovery workers use this key to pick this processor out of
		/// their dictionaries.
		/// </summary>
		public string ReSpinType { get; }

		public Slot400GreenRedReSpinProcessor(
			string reSpinType,
			Slot320MovedPositionViewReelsSwitcher viewReelsSwitcher,
			ISlot336StickyIconProcessor stickyIconProcessor,
			IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
			IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
			Slot336ReSpinCounterController reSpinCounterController,
			ISlot336ScatterUpgradeController scatterUpgradeController,
			IList<ISlot336ScatterUpgradeProcessor> scatterUpgradeProcessors,
			IConditionProvider conditionProvider,
			Slot336GameFieldController gameFieldController,
			Slot336ReSpinConfig reSpinConfig
		)
		{
			ReSpinType = reSpinType;
			_viewReelsSwitcher = viewReelsSwitcher;
			_stickyIconProcessor = stickyIconProcessor;
			_startGameResponseProvider = startGameResponseProvider;
			_spinResponseProvider = spinResponseProvider;
			_reSpinCounterController = reSpinCounterController;
			_scatterUpgradeController = scatterUpgradeController;
			_gameFieldController = gameFieldController;
			_reSpinConfig = reSpinConfig;
			_scatterUpgradeProcessorDictionary = scatterUpgradeProcessors.ToDictionary(x => x.Type);
			// Fetched once by name at construction. ProcessAsync runs scatter upgrades only while
			// this condition is not satisfied.
			this._isBeginReSpinsOrRecovery = conditionProvider.GetCondition<ICondition>("IsBeginReSpinOrRecovery");
		}

		public async Task ProcessAsync(CancellationToken token, bool isRecovery)
		{
			// On recovery, counters and social jackpots come from the start-game response,
			// otherwise from the current spin response. The same switch is made again below for
			// IsReSpinFromFreeSpin.
			var counters = isRecovery ? _startGameResponseProvider.Current.ReSpinCounters : _spinResponseProvider.Current.ReSpinCounters;
			List<Slot400SocialJackpotInfo> socialJps = isRecovery ? _startGameResponseProvider.Current.SocialJackpots : _spinResponseProvider.Current.SocialJackpots;
			// Sticky icon processing is awaited before the view reels are switched.
			await _stickyIconProcessor.ProcessStickyIconsAsync(true, isRecovery, token);
			_viewReelsSwitcher.Switch();

			// Both checks must pass: the condition is unsatisfied and at least one scatter was
			// upgraded.
			if (!this._isBeginReSpinsOrRecovery.IsSatisfied() && _scatterUpgradeController.IsAnyScatterUpgraded())
			{
				await _scatterUpgradeProcessorDictionary["red"].ProcessScatterUpgradesAsync(token);
			}

			// When any social jackpot entry is present, counters are not disabled here, even if
			// one reports disabled.
			if (socialJps.IsNullOrEmpty() && _reSpinCounterController.IsAnyCounterDisabled(counters))
			{
				_reSpinCounterController.DisableCounters(counters);
			}
			// Updated counters get their animation and are set, then a 1000 ms timer wait,
			// cancellable by token, holds the flow before any jackpot display.
			if (_reSpinCounterController.IsAnyReSpinCounterUpdated(counters))
			{
				_reSpinCounterController.UpdateAnimation(counters);
				counters.Counters.ForEach(x =>
				{
					_reSpinCounterController.SetCounter(counters);
				});
				await Monosyne.GameTimer.Wait(1000, null, token);
			}
			if (!socialJps.IsNullOrEmpty())
			{
				if (socialJps.Any(x => x.Awarded))
				{
					// The first awarded entry picks the field. For example, entries for fields 1
					// (not awarded) and 2 (awarded) give gameFieldId 2, which is mapped through
					// GameFieldMap.
					var gameFieldId = socialJps.FirstOrDefault(x => x.Awarded)?.GameFieldId ?? 0;
					
					// Re-spins entered from free spins show the BigMeow win, all others the Mega
					// win.
					if (isRecovery ? this._startGameResponseProvider.Current.IsReSpinFromFreeSpin : this._spinResponseProvider.Current.IsReSpinFromFreeSpin)
					{
						_gameFieldController.ShowBigMeowJackpotWon(_reSpinConfig.GameFieldMap[gameFieldId]);
					}
					else
					{
						_gameFieldController.ShowMegaJackpotWon(_reSpinConfig.GameFieldMap[gameFieldId]);
					}
					// Sets only the counter whose Id equals the chosen game field id.
					// FirstOrDefault yields null when no counter matches.
					_reSpinCounterController.SetCounter(counters.Counters.FirstOrDefault(x => x.Id == gameFieldId));
				}
			}
		}

		/// <summary>
		/// Called after the round ends. It only forwards to the sticky icon processor.
		/// </summary>
		public void RemoveIcons()
		{
			_stickyIconProcessor.RemoveIcons();
		}
	}
}
