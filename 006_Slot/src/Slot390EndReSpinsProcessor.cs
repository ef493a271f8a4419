/*
 * Closes regular re-spins and returns play to the base game. ProcessAsync first settles the final
 * board in strict sequence: sticky icons, locked rows, jackpot counters, multiplier flight,
 * counter and row multipliers. After a wait it presents prizes in three phases: skippable
 * multipliers, a top wheel prize that cannot be skipped, and skippable prizes. After the End event
 * and the end popup, it resets rows, switches back to engine 0, refreshes fake reels, removes
 * sticky icons and fills the base engine with random regular icons. The response's WinAmount
 * appears in the footer only when positive, and it is added to the session coins as the last step.
 */
using ZALVETIA.Common.UI;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors
{
	internal class Slot390EndReSpinsProcessor : IEndReSpinsProcessor, ICommonReSpinsProcessor
	{
		private const int BaseGameModeIndex = 0;
		/// <summary>
		/// Both delays go to GameTimer.Wait together with the frame pulse. EndOfRespinsFlowDelay
		/// pauses after the final board updates, and EndRespinDelay pauses after the return to the
		/// base engine.
		/// </summary>
		private const int EndRespinDelay = 150;
		private const int EndOfRespinsFlowDelay = 1000;
		private readonly IReSpinsEndPopupController _endPopupController;
		private readonly IMultiModeSlotSwitcher _slotSwitcher;
		private readonly Slot273IconsSwitcher _iconsSwitcher;
		private readonly Slot390MainConfig _config;
		private readonly IFramePulse _framePulse;
		private readonly ISlot390StickyIconProcessor _stickyIconProcessor;
		private readonly ISpinStopFooter _footer;
		private readonly IEventAggregator _eventAggregator;
		private readonly Slot390RespinPrizeCollectorController _respinPrizeCollectorController;
		private readonly SlotSkippableTokenProvider _slotSkippableTokenProvider;
		private readonly IGameSession _gameSession;
		private readonly IResponseProvider<Slot390MaasSpinModel> _maasResponseProvider;
		private readonly IFooterWinAmountController _winAmountController;
		private readonly Slot390StickyJackpotCounterController _jackpotCounterController;
		private readonly Slot390LockedRowsController _lockedRowsController;
		private readonly Slot390RowMultipliersController _rowMultipliersController;
		private readonly IFakeReelsController _fakeReels;
		private readonly IActiveJackpotPanelController _jackpotPanel;
		private readonly IStageHolder _stageHolder;
		private readonly Slot390LockedRowsController _rowsController;
		private readonly Slot390ReSpinCounterController _respinsCounterController;
		private readonly Slot390FlyMultipliersController _multipliersController;

		public string ReSpinsType { get; }

		public Slot390EndReSpinsProcessor(string reSpinsType,
			IReSpinsEndPopupController endPopupController,
			IMultiModeSlotSwitcher slotSwitcher,
			Slot273IconsSwitcher iconsSwitcher,
			Slot390MainConfig config,
			IFramePulse framePulse,
			ISlot390StickyIconProcessor stickyIconProcessor,
			ISpinStopFooter footer,
			IEventAggregator eventAggregator,
			Slot390RespinPrizeCollectorController respinPrizeCollectorController,
			SlotSkippableTokenProvider slotSkippableTokenProvider,
			IGameSession gameSession,
			IResponseProvider<Slot390MaasSpinModel> maasResponseProvider,
			IFooterWinAmountController winAmountController,
			Slot390StickyJackpotCounterController jackpotCounterController,
			Slot390LockedRowsController lockedRowsController,
			Slot390RowMultipliersController rowMultipliersController,
			IFakeReelsController fakeReels,
			IActiveJackpotPanelController jackpotPanel, IStageHolder stageHolder,
			Slot390LockedRowsController rowsController,
			Slot390ReSpinCounterController respinsCounterController,
			Slot390FlyMultipliersController multipliersController)
		{
			ReSpinsType = reSpinsType;
			_endPopupController = endPopupController;
			_slotSwitcher = slotSwitcher;
			_iconsSwitcher = iconsSwitcher;
			_config = config;
			_framePulse = framePulse;
			_stickyIconProcessor = stickyIconProcessor;
			_footer = footer;
			_eventAggregator = eventAggregator;
			_respinPrizeCollectorController = respinPrizeCollectorController;
			_slotSkippableTokenProvider = slotSkippableTokenProvider;
			_gameSession = gameSession;
			_maasResponseProvider = maasResponseProvider;
			_winAmountController = winAmountController;
			_jackpotCounterController = jackpotCounterController;
			_lockedRowsController = lockedRowsController;
			_rowMultipliersController = rowMultipliersController;
			_fakeReels = fakeReels;
			_jackpotPanel = jackpotPanel;
			_stageHolder = stageHolder;
			_rowsController = rowsController;
			_respinsCounterController = respinsCounterController;
			_multipliersController = multipliersController;
		}

		/// <summary>
		/// Unlike the begin processor, this method awaits each board update in turn on the caller's
		/// token. Each animation therefore finishes before the next one starts.
		/// </summary>
		public async Task ProcessAsync(CancellationToken token)
		{
			_footer.ToBusySpin();
			await _stickyIconProcessor.ProcessStickyIconsAsync(true, false, token);
			await _rowsController.UpdateLockedRowsAsync(token, false);
			await _jackpotCounterController.UpdateCountersAsync(token, false);
			await _multipliersController.FlyMultipliersAsync(token);
			await _respinsCounterController.UpdateReSpinsCounterAsync(token, false);
			await _rowMultipliersController.UpdateRowMultiplierValuesAsync(token, false);
			// Pause before the prize presentation. WithCancellation ties the wait to the caller's
			// token.
			await GameTimer.Wait(EndOfRespinsFlowDelay, _framePulse, token).WithCancellation(token);
			_footer.ToSkip();

			// A fresh skippable token is taken from the provider for this phase and disposed when
			// the phase ends. When the player skips, the cancellation exception is swallowed, so
			// only this phase stops and the flow goes on to the top wheel prize.
			try
			{
				using (var slotSkippableToken = _slotSkippableTokenProvider.GetSkippableToken())
				{
					await _respinPrizeCollectorController.ShowMultipliersAsync(slotSkippableToken.Token);
				}
			}
			catch (OperationCanceledException)
			{

			}
			// Skip is disabled and the footer shows busy during the top wheel prize. That prize
			// runs on the caller's token, so the player cannot skip it.
			_footer.DisableSkip();
			_footer.ToBusySpin();
			await _respinPrizeCollectorController.ShowTopWheelPrizeAsync(token);
			_footer.ToSkip();
			try
			{
				using (var slotSkippableToken = _slotSkippableTokenProvider.GetSkippableToken())
				{
					await _respinPrizeCollectorController.ShowPrizesAsync(slotSkippableToken.Token);
				}
			}
			catch (OperationCanceledException)
			{

			}
			// The footer amount is set only for a positive win. With zero, the footer's win amount
			// is left untouched.
			if (_maasResponseProvider.Current.WinAmount > 0)
			{
				_winAmountController.SetAmount(_maasResponseProvider.Current.WinAmount);
			}
			_footer.DisableSkip();
			// End is sent before the end popup is awaited. This is the reverse of the begin
			// processor, which sends Start after its popup.
			_eventAggregator.SendMessage<End>();
			await _endPopupController.ShowPopupAsync(token);
			_lockedRowsController.ResetRows();
			_rowMultipliersController.ResetRowsFx();

			// Engine 0 is the base game. Fake reels, sticky icon removal and the base icon
			// assignment all wait until this switch completes.
			await _slotSwitcher.SwitchAsync(BaseGameModeIndex, token);
			_fakeReels.UpdateFakeReels();
			_stickyIconProcessor.RemoveIcons();
			// The base engine gets freshly randomized icons, not the icons from the last re-spin
			// result.
			_iconsSwitcher.SetCurrentIconsForEngine(BaseGameModeIndex, GetBaseGameIconReels());

			await GameTimer.Wait(EndRespinDelay, _framePulse, token);

			_footer.SetReSpinMode(false);
			_footer.ToIdleSpin();
			_jackpotPanel.EnableStaticPanel("BaseGame");
			// Coins are credited with the response's WinAmount after all visuals have finished,
			// even when the amount is zero.
			_gameSession.AddToCoinsFromSlot(_maasResponseProvider.Current.WinAmount);
		}

		/// <summary>
		/// Builds a reel-major grid: ReelCount lists, each holding LineCount ids drawn at random
		/// from RegularIcons, with repeats possible. For example, 5 reels and 3 lines give five
		/// lists of three ids, and zero reels give an empty outer list.
		/// </summary>
		private List<List<int>> GetBaseGameIconReels()
		{
			var iconReels = new List<List<int>>();
			for (int i = 0; i < _config.ParamsConfig.ReelCount; i++)
			{
				var reel = new List<int>();
				for (int j = 0; j < _config.ParamsConfig.LineCount; j++)
				{
					reel.Add(_config.IconsConfig.RegularIcons.RandomElement());
				}

				iconReels.Add(reel);
			}

			return iconReels;
		}
	}
}
