/*
 * Restores a re-spin round on game start from the start-game response alone. ReSpinModeId resolves
 * the counter name, the slot mode and the base re-spin type, which defaults to "BLUE" and picks
 * the processor. The BigMeow toggle is disabled unless the re-spin came from free spins. The
 * footer, Start event, reels, counters, slot mode, engine icons, sticky icons, fake reels and
 * footer win are then set up in order. The work ends by handing off to the processor's
 * ProcessAsync with isRecovery true, so the processor also reads the start-game response.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot400.Features.Jackpot;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins
{
	public class Slot400ReSpinsRecoveryWorker : IWorker
	{
		private readonly ISpinStopFooter _footer;
		private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
		private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
		private readonly Slot336MaasSlotSwitcher _slotSwitcher;
		private readonly Slot336ReSpinReelStateController _reSpinsReelStateController;
		private readonly Slot336ReSpinCounterController _reSpinCounterController;
		private readonly IEventAggregator _eventAggregator;
		private readonly IStickyIconController _stickyIconController;
		private readonly IFakeReelsController _fakeReels;
		private readonly ISlot336MaasReSpinProvider _reSpinProvider;
		private readonly Slot273IconsSwitcher _iconsSwitcher;
		private readonly Slot336ReSpinConfig _reSpinConfig;
		/// <summary>
		/// Keyed by ReSpinType, and indexed by the base re-spin type resolved in DoWorkAsync.
		/// </summary>
		private readonly System.Collections.Generic.IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;
		private readonly Slot400BigMeowSocialJackpotToggleController _bigMeowSocialJackpotToggleController;

		public Slot400ReSpinsRecoveryWorker(
			ISpinStopFooter footer,
			IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
			IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
			Slot336MaasSlotSwitcher slotSwitcher,
			Slot336ReSpinReelStateController reSpinsReelStateController,
			Slot336ReSpinCounterController reSpinCounterController,
			IEventAggregator eventAggregator,
			IStickyIconController stickyIconController,
			IFakeReelsController fakeReels,
			ISlot336MaasReSpinProvider reSpinProvider,
			Slot273IconsSwitcher iconsSwitcher,
			System.Collections.Generic.IList<ISlot336ReSpinProcessor> reSpinProcessors,
			Slot336ReSpinConfig reSpinConfig,
			Slot400BigMeowSocialJackpotToggleController bigMeowSocialJackpotToggleController
		)
		{
			_footer = footer;
			_spinResponseProvider = spinResponseProvider;
			_startGameResponseProvider = startGameResponseProvider;
			_slotSwitcher = slotSwitcher;
			_reSpinsReelStateController = reSpinsReelStateController;
			_reSpinCounterController = reSpinCounterController;
			_eventAggregator = eventAggregator;
			_stickyIconController = stickyIconController;
			_fakeReels = fakeReels;
			_reSpinProvider = reSpinProvider;
			_iconsSwitcher = iconsSwitcher;
			_reSpinConfig = reSpinConfig;
			_bigMeowSocialJackpotToggleController = bigMeowSocialJackpotToggleController;
			this._reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
		}

		public async Task DoWorkAsync(System.Threading.CancellationToken token)
		{
			// The counter name and slot mode both come from the re-spin provider using the same
			// ReSpinModeId.
			var counterName = this._reSpinProvider.GetReSpinCounterName(this._startGameResponseProvider.Current.ReSpinModeId);
			var reSpinModeId = this._startGameResponseProvider.Current.ReSpinModeId;
			var reSpinSlotMode = this._reSpinProvider.GetReSpinSlotModeId(reSpinModeId);

			// Uses the same "BLUE" fallback as the end-of-re-spins worker when no info matches the
			// mode.
			var reSpinBaseType = this._reSpinConfig.ReSpinInfos.FirstOrDefault(x =>
				x.ReSpinModeId == this._startGameResponseProvider.Current.ReSpinModeId)?.BaseReSpinType ?? "BLUE";
			// Only re-spins not entered from free spins disable the toggle. The end-of-re-spins
			// worker enables it again.
			if (!this._startGameResponseProvider.Current.IsReSpinFromFreeSpin)
			{
				this._bigMeowSocialJackpotToggleController.Disable();
			}
			this._footer.ToBusyStop();
			this._footer.SetReSpinMode(true);
			this._eventAggregator.SendMessage<Start>();
			// Reels are cleaned before counters are enabled and the slot mode is switched.
			this._reSpinsReelStateController.CleanReels();
			this._reSpinCounterController.EnableCounters(counterName);
			this._reSpinCounterController.UpdateAnimation(this._startGameResponseProvider.Current.ReSpinCounters);
			// The switch is awaited so the engine for reSpinSlotMode is active before its icons
			// are set from the transposed ViewReels.
			await this._slotSwitcher.SwitchAsync(reSpinSlotMode, token);
			this._iconsSwitcher.SetCurrentIconsForEngine(reSpinSlotMode, this._startGameResponseProvider.Current.ViewReels.Transpose());
			// Existing sticky icons are removed before ProcessAsync runs sticky icon processing
			// with isRecovery true.
			this._stickyIconController.RemoveIcons();
			this._fakeReels.UpdateFakeReels();
			// The footer shows the round's AccumulatedWin, with 0 as the second argument.
			this._footer.SetWin(this._startGameResponseProvider.Current.AccumulatedWin, 0);
			// Passing true makes the processor read counters, social jackpots and
			// IsReSpinFromFreeSpin from the start-game response.
			await this._reSpinProcessors[reSpinBaseType].ProcessAsync(token, true);
		}
	}
}
