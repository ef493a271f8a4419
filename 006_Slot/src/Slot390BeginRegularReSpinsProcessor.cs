/*
 * Moves the slot from base play into regular re-spins. It switches the footer into re-spin mode
 * and animates the winning trigger icons unless the mini game triggered the re-spins. It then
 * shows the start popup, sends the Start event and switches the multi-mode slot to the re-spin
 * engine. After the switch it rebuilds the re-spin board by running sticky icons, the re-spin
 * counter and locked rows in parallel, and then flies multipliers. The current spin response must
 * already be available from the response provider, because the mystery replacement step reads it.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors
{
	internal class Slot390BeginRegularReSpinsProcessor : IBeginReSpinsProcessor, ICommonReSpinsProcessor
	{
		/// <summary>
		/// Engine index passed to the slot switcher for re-spin play. The recovery processor passes
		/// the literal 2 for the same purpose, so changing one without the other would send a fresh
		/// start and a recovery into different engines.
		/// </summary>
		private const int RespinMode = 2;
		private readonly IReSpinsStartPopupController _startPopupController;
		private readonly IMultiModeSlotSwitcher _slotSwitcher;
		private readonly ISpinStopFooter _footer;
		private readonly IEventAggregator _eventAggregator;
		private readonly Slot390ReSpinWinIconsController _respinWinIconsController;
		private readonly ICondition _isReSpinsTriggeredFromMiniGame;
		private readonly Slot390ReSpinCounterController _respinsCounterController;
		private readonly IStageHolder _stageHolder;
		private readonly ISlot390StickyIconProcessor _stickyIconProcessor;
		private readonly Slot390ReSpinReelsController _reelsController;
		private readonly Slot390LockedRowsController _rowsController;
		private readonly ISlot390MysteryIconReplacer _mysteryIconReplacer;
		private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
		private readonly IImmediatelyStopProvider _immediatelyStopProvider;
		private readonly Slot390StickyJackpotCounterController _jackpotCounterController;
		private readonly Slot390FlyMultipliersController _multipliersController;
		private readonly Slot390RowMultipliersController _rowMultipliersController;
		private readonly ICondition _mysteryIconReplacement;
		private readonly IFakeReelsController _fakeReels;
		private readonly Slot390TopWheelController _topWheelController;
		private readonly IActiveJackpotPanelController _jackpotPanel;

		public string ReSpinsType { get; private set; }

		public Slot390BeginRegularReSpinsProcessor(string reSpinsType,
			IReSpinsStartPopupController startPopupController,
			IMultiModeSlotSwitcher slotSwitcher,
			ISpinStopFooter footer,
			IEventAggregator eventAggregator,
			Slot390ReSpinWinIconsController respinWinIconsController,
			IResponseProvider<Slot390MaasSpinModel> responseProvider,
			IConditionProvider conditionProvider,
			Slot390ReSpinCounterController respinsCounterController,
			IStageHolder stageHolder,
			ISlot390StickyIconProcessor stickyIconProcessor,
			Slot390ReSpinReelsController reelsController,
			Slot390LockedRowsController rowsController,
			ISlot390MysteryIconReplacer mysteryIconReplacer,
			IImmediatelyStopProvider immediatelyStopProvider,
			Slot390StickyJackpotCounterController jackpotCounterController,
			Slot390FlyMultipliersController multipliersController,
			Slot390RowMultipliersController rowMultipliersController,
			IFakeReelsController fakeReels, Slot390TopWheelController topWheelController,
			IActiveJackpotPanelController jackpotPanel)
		{
			ReSpinsType = reSpinsType;
			_startPopupController = startPopupController;
			_slotSwitcher = slotSwitcher;
			_footer = footer;
			_eventAggregator = eventAggregator;
			_respinWinIconsController = respinWinIconsController;
			_responseProvider = responseProvider;
			_respinsCounterController = respinsCounterController;
			_stageHolder = stageHolder;
			_stickyIconProcessor = stickyIconProcessor;
			_reelsController = reelsController;
			_rowsController = rowsController;
			_mysteryIconReplacer = mysteryIconReplacer;
			_immediatelyStopProvider = immediatelyStopProvider;
			_jackpotCounterController = jackpotCounterController;
			_multipliersController = multipliersController;
			_rowMultipliersController = rowMultipliersController;
			_fakeReels = fakeReels;
			_topWheelController = topWheelController;
			_jackpotPanel = jackpotPanel;

			// Both conditions are resolved by key once, here. Only IsSatisfied is evaluated on
			// each run, so each check reflects the state at the moment ProcessAsync reaches it.
			_isReSpinsTriggeredFromMiniGame = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsReSpinTriggeredFromMiniGame);
			_mysteryIconReplacement = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsMyteryIconReplacements);
		}

		public async Task ProcessAsync(CancellationToken token)
		{
			_footer.SetAutoSpinMode(false);
			_jackpotPanel.EnableStaticPanel("ReSpins");

			_footer.SetReSpinMode(true);

			// The win-icon animation is skipped when the mini game started the re-spins. Otherwise
			// it completes before the win is reset and the popup appears.
			if (!_isReSpinsTriggeredFromMiniGame.IsSatisfied())
			{
				await _respinWinIconsController.AnimateIconsAsync(token);
			}

			_footer.ResetWin();
			// The stage token is captured here and used for the parallel board updates and the
			// multiplier flight below. The popup, icon animation and engine switch use the
			// caller's token instead, so cancelling the stage stops only the later steps.
			CancellationToken stageToken = _stageHolder.CurrentStage.StageCancellationToken;

			await _startPopupController.ShowPopupAsync(token);
			_eventAggregator.SendMessage<Start>();
			// Replacement runs before CleanReels and the engine switch. It passes the current
			// response's view reels together with its icon replacements.
			if (_mysteryIconReplacement.IsSatisfied())
			{
				_mysteryIconReplacer.UpdateRespinViewReelsMysteryIcon(_responseProvider.Current.ViewReels,
					_responseProvider.Current.MysteryIconReplacements.IconReplacements);
			}

			_reelsController.CleanReels();

			// Fake reels are refreshed and the footer text is set only after the awaited switch to
			// the re-spin engine completes.
			await _slotSwitcher.SwitchAsync(RespinMode, token);
			_fakeReels.UpdateFakeReels();

			SetFooterText();

			_rowMultipliersController.ResetRowsFx();
			_topWheelController.Initialize();

			// The three board updates run concurrently, and all must finish before multipliers
			// fly. If any of them faults, WhenAll rethrows and FlyMultipliersAsync is never
			// reached.
			await Task.WhenAll(
				_stickyIconProcessor.ProcessStickyIconsAsync(true, false, stageToken),
				_respinsCounterController.UpdateReSpinsCounterAsync(stageToken, false),
				_rowsController.UpdateLockedRowsAsync(stageToken, true)
				);

			await _multipliersController.FlyMultipliersAsync(stageToken);
		}

		/// <summary>
		/// Writes a fixed prompt into the footer's win text. The recovery processor writes the same
		/// string inline.
		/// </summary>
		private void SetFooterText()
		{
			_footer.SlotFooter.WinText.TextRenderer.Text = "Press Spin !";
		}
	}
}
