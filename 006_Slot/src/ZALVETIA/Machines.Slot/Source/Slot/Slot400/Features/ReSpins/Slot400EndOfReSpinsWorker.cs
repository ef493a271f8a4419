/*
 * Closes a finished re-spin round in a fixed order against the current spin response. Any social
 * jackpot win is first added to the footer win amount. The ReSpinInfo matching ReSpinModeId then
 * selects a grid type and a base re-spin type, defaulting to "regular" and "BLUE", which key the
 * chip collector and the processor used later. After grids are enabled, counters frozen and both
 * social jackpot anticipations disabled, chip values are collected, End is sent, the end popup is
 * awaited and the win is credited. The slot is then switched back, sticky icons, fake reels,
 * counters and progress are reset, the BigMeow toggle is re-enabled, and the footer returns to
 * idle.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot400.Features.Jackpot;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins
{
	public class Slot400EndOfReSpinsWorker : IWorker
	{
		/// <summary>
		/// Animation duration passed to SetAmountAsync when the social jackpot win is added.
		/// </summary>
		private const int WinAnimationDuration = 1000;
		private readonly IFooterWinAmountController _winAmountController;
		private readonly IGameSession _gameSession;
		private readonly IEventAggregator _eventAggregator;
		private readonly ISpinStopFooter _footer;
		private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
		private readonly IReSpinsEndPopupController _reSpinsEndController;
		private readonly Slot336MaasSlotSwitcher _slotSwitcher;
		private readonly Slot336ReSpinCounterController _reSpinsCounterController;
		private readonly IFakeReelsController _fakeReels;
		private readonly TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgressController _progressController;
		private readonly Slot336ReSpinConfig _reSpinConfig;
		private readonly Slot336GameFieldController _gameFieldController;
		private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotAggregator;
		/// <summary>
		/// Keyed by ReSpinType. ToDictionary throws at construction if two processors share a type.
		/// </summary>
		private readonly System.Collections.Generic.IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;
		/// <summary>
		/// Keyed by ReSpinType like the processors, and indexed by grid type in DoWorkAsync.
		/// </summary>
		private readonly System.Collections.Generic.IDictionary<string, ISlot336ChipsValueCollection> _chipValueCollectors;
		private readonly Slot400BigMeowSocialJackpotToggleController _bigMeowSocialJackpotToggleController;

		public Slot400EndOfReSpinsWorker(
			IEventAggregator eventAggregator,
			ISpinStopFooter footer,
			IResponseProvider<Slot336MaasSpinModel> responseProvider,
			IReSpinsEndPopupController reSpinsEndController,
			Slot336MaasSlotSwitcher slotSwitcher,
			Slot336ReSpinCounterController reSpinsCounterController,
			IFakeReelsController fakeReels,
			TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgressController progressController,
			System.Collections.Generic.IList<ISlot336ChipsValueCollection> chipValueCollectors,
			Slot336ReSpinConfig reSpinConfig,
			System.Collections.Generic.IList<ISlot336ReSpinProcessor> reSpinProcessors,
			Slot336GameFieldController gameFieldController,
			IFooterWinAmountController winAmountController,
			Slot379SocialJackpotItemWinAggregator socialJackpotAggregator,
			IGameSession gameSession,
			Slot400BigMeowSocialJackpotToggleController bigMeowSocialJackpotToggleController)
		{
			_eventAggregator = eventAggregator;
			_footer = footer;
			_responseProvider = responseProvider;
			_reSpinsEndController = reSpinsEndController;
			_slotSwitcher = slotSwitcher;
			_reSpinsCounterController = reSpinsCounterController;
			_fakeReels = fakeReels;
			_progressController = progressController;
			_reSpinConfig = reSpinConfig;
			_gameFieldController = gameFieldController;
			_reSpinProcessors =
				reSpinProcessors.ToDictionary(x => x.ReSpinType);
			_chipValueCollectors =
				chipValueCollectors.ToDictionary(x => x.ReSpinType);
			this._winAmountController = winAmountController;
			this._gameSession = gameSession;
			this._bigMeowSocialJackpotToggleController = bigMeowSocialJackpotToggleController;
			this._socialJackpotAggregator = socialJackpotAggregator;
		}

		public async Task DoWorkAsync(System.Threading.CancellationToken token)
		{
			if (this._responseProvider.Current.SocialJackpot != null)
			{
				// The jackpot win is floored before it is added, e.g. 1234.9 becomes 1234 on top
				// of CurrentWinAmount.
				long jackpotWin = (long)Math.Floor(this._responseProvider.Current.SocialJackpot.JackpotWin);
				await this._winAmountController.SetAmountAsync(this._winAmountController.CurrentWinAmount + jackpotWin, WinAnimationDuration, token);
			}

			// Yields null when no configured info matches the mode, which makes both defaults
			// below apply.
			var reSpinInfo =
				this._reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == this._responseProvider.Current.ReSpinModeId);

			// Each resolved key must exist in its dictionary, or the indexers below throw
			// KeyNotFoundException.
			var gridType = reSpinInfo?.GridType ?? "regular";
			string reSpinBaseType = reSpinInfo?.BaseReSpinType ?? "BLUE";

			this._gameFieldController.EnableGrids();
			// Counters are set static before the chip collection and popup run.
			this._reSpinsCounterController.Static(this._responseProvider.Current.ReSpinCounters);

			// Both the SocialMega and KittenCornerSocialBigMeow anticipation controllers are
			// disabled before chip values are collected.
			this._socialJackpotAggregator.GetAnticipationController(TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.SocialMega).Disable();
			this._socialJackpotAggregator.GetAnticipationController(TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.KittenCornerSocialBigMeow).Disable();

			// Chip collection is awaited before the footer goes busy and End is broadcast.
			await this._chipValueCollectors[gridType].CollectChipValuesAsync(token);
			this._footer.ToBusyStop();
			this._eventAggregator.SendMessage<End>();
			// The popup is awaited first, so coins are credited and the slot switched only after
			// it closes.
			await this._reSpinsEndController.ShowPopupAsync(token);
			this._gameSession.AddToCoinsFromSlot(_responseProvider.Current.WinAmount);
			// The switch is awaited before sticky icons are removed and fake reels refreshed.
			await this._slotSwitcher.SwitchAsync(0, token);

			this._reSpinProcessors[reSpinBaseType].RemoveIcons();

			this._fakeReels.UpdateFakeReels();
			// Counters are cleared using the same response's ReSpinCounters that were made static
			// above.
			this._reSpinsCounterController.ClearCounters(this._responseProvider.Current.ReSpinCounters);
			await this._progressController.UpdateProgressAsync(token);
			// Undoes the Disable that the recovery worker applies to re-spins not entered from
			// free spins.
			this._bigMeowSocialJackpotToggleController.Enable();
			this._footer.SetReSpinMode(false);
			this._footer.ToIdleSpin();
			// The win amount is reset last, after the footer has left re-spin mode and returned to
			// idle.
			this._winAmountController.Reset();
		}
	}
}
