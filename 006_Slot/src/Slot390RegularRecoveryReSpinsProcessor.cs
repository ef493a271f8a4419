/*
 * Re-enters a regular re-spin session already in progress instead of starting one. It switches
 * straight to the re-spin engine and prepares the reels and footer. It skips the trigger-icon
 * animation and start popup that the begin processor uses. It then rebuilds the board with
 * concurrent updates tied to the current stage's cancellation token, and chains the jackpot
 * counter update after sticky icon processing.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors
{
	internal class Slot390RegularRecoveryReSpinsProcessor : IRecoveryReSpinsProcessor, ICommonReSpinsProcessor
	{
		private readonly ISpinStopFooter _footer;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMultiModeSlotSwitcher _slotSwitcher;
		private readonly Slot390ReSpinCounterController _respinsCounterController;
		private readonly IStageHolder _stageHolder;
		private readonly ISlot390StickyIconProcessor _stickyIconProcessor;
		private readonly Slot390ReSpinReelsController _reelsController;
		private readonly Slot390LockedRowsController _rowsController;
		private readonly IImmediatelyStopProvider _immediatelyStopProvider;
		private readonly Slot390StickyJackpotCounterController _jackpotCounterController;
		private readonly Slot390RowMultipliersController _rowMultipliersController;
		private readonly IFakeReelsController _fakeReels;
		private readonly Slot390TopWheelController _topWheelController;
		private readonly IActiveJackpotPanelController _jackpotPanel;

		public string ReSpinsType { get; }

		public Slot390RegularRecoveryReSpinsProcessor(string reSpinsType,
			ISpinStopFooter footer,
			IEventAggregator eventAggregator,
			IMultiModeSlotSwitcher slotSwitcher,
			IStageHolder stageHolder,
			Slot390ReSpinCounterController respinsCounterController,
			ISlot390StickyIconProcessor stickyIconProcessor,
			Slot390ReSpinReelsController reelsController,
			Slot390LockedRowsController rowsController,
			IImmediatelyStopProvider immediatelyStopProvider,
			Slot390StickyJackpotCounterController jackpotCounterController,
			Slot390RowMultipliersController rowMultipliersController,
			IFakeReelsController fakeReels,
			Slot390TopWheelController topWheelController,
			IActiveJackpotPanelController jackpotPanel)
		{
			ReSpinsType = reSpinsType;
			_footer = footer;
			_eventAggregator = eventAggregator;
			_slotSwitcher = slotSwitcher;
			_stageHolder = stageHolder;
			_respinsCounterController = respinsCounterController;
			_stickyIconProcessor = stickyIconProcessor;
			_reelsController = reelsController;
			_rowsController = rowsController;
			_immediatelyStopProvider = immediatelyStopProvider;
			_jackpotCounterController = jackpotCounterController;
			_rowMultipliersController = rowMultipliersController;
			_fakeReels = fakeReels;
			_topWheelController = topWheelController;
			_jackpotPanel = jackpotPanel;
		}

		public async Task ProcessAsync(CancellationToken token)
		{
			// The caller's token is checked up front because the board updates below use the stage
			// token instead. A cancelled recovery therefore stops before switching engines.
			token.ThrowIfCancellationRequested();

			// Index 2 is the same re-spin engine index that RespinMode holds in the begin
			// processor.
			await _slotSwitcher.SwitchAsync(2, token);

			_fakeReels.UpdateFakeReels();

			_reelsController.CleanReels();
			_footer.SetReSpinMode(true);
			_footer.SetAutoSpinMode(false);
			_footer.SlotFooter.WinText.TextRenderer.Text = "Press Spin !";

			_eventAggregator.SendMessageAsync<Start>();
			_footer.ToIdleSpin();
			_jackpotPanel.EnableStaticPanel("ReSpins");
			_topWheelController.Initialize();

			// Row multipliers, the re-spin counter and locked rows all start at once. Sticky icon
			// processing, called with its second argument true here but false in the begin flow,
			// is followed by the jackpot counter update. ContinueWith runs the lambda once the
			// sticky task ends, and Unwrap makes WhenAll wait for the inner counter update rather
			// than only for the lambda to start.
			await Task.WhenAll(
				_rowMultipliersController.UpdateRowMultiplierValuesAsync(_stageHolder.CurrentStage.StageCancellationToken, true),
				_stickyIconProcessor.ProcessStickyIconsAsync(true, true, _stageHolder.CurrentStage.StageCancellationToken)
					.ContinueWith(async t =>
				{
					// The stage token is read again when the continuation runs, so it belongs to
					// whatever stage is current at that moment.
					await _jackpotCounterController.UpdateCountersAsync(_stageHolder.CurrentStage.StageCancellationToken, true);
				}, _stageHolder.CurrentStage.StageCancellationToken).Unwrap(),
				_respinsCounterController.UpdateReSpinsCounterAsync(_stageHolder.CurrentStage.StageCancellationToken, false),
				_rowsController.UpdateLockedRowsAsync(_stageHolder.CurrentStage.StageCancellationToken, true)
			);
		}
	}
}
