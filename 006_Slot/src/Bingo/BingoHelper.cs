/*
 * Supports the bingo feature with jackpot tier lookup, jackpot messages and cancellable waits, and
 * defines the bingo win popup. BingoHelper maps a diamond count to a jackpot id using thresholds
 * from Slot188Config. It posts jackpot change, win and reset messages on the event aggregator. Its
 * Wait ends quietly when the shared cancellation token fires. BingoPopup shows the bingo, jackpot
 * and total amounts and closes when its collect button is clicked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot.SlotCommon.Slot171;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    internal class BingoHelper
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot188Config _config;
        private readonly CancellationToken _token;

        private const int MinorJackpotId = 0;
        private const int MajorJackpotId = 1;
        private const int GrandJackpotId = 2;

        public BingoHelper(IEventAggregator eventAggregator, Slot188Config config, CancellationToken token)
        {
            _eventAggregator = eventAggregator;
            _config = config;
            _token = token;
        }

        /// <summary>
        /// Checks tiers lowest first: below the minor threshold gives -1 (no jackpot), below major
        /// gives minor 0, below grand gives major 1, otherwise grand 2. With thresholds 3, 4 and 5,
        /// for example, 4 diamonds give 1.
        /// </summary>
        public int GetJackpotId(int diamonds)
        {
            if (diamonds < _config.DiamondsForMinorJackpot) {
                return -1;
            }
            if (diamonds < _config.DiamondsForMajorJackpot) {
                return MinorJackpotId;
            }
            return diamonds < _config.DiamondsForGrandJackpot ? MajorJackpotId : GrandJackpotId;
        }

        public void SetActiveJackpot(int diamondCount)
        {
            // Sends -1 when the diamond count is below the minor threshold.
            _eventAggregator.SendMessage(new Slot171Events.BonusJackpotChange(GetJackpotId(diamondCount)));
        }

        public void SetWonJackpot(int jackpotId)
        {
            _eventAggregator.SendMessage(new Slot171Events.BonusJackpotWin(jackpotId));
        }

        public void ClearJackpotStates()
        {
            _eventAggregator.SendMessage<Slot188Events.AfterJackpotWin>();
        }

        /// <summary>
        /// Waits duration on the game timer. If the token is cancelled, the wait ends early without
        /// throwing, so callers carry on with their next step.
        /// </summary>
        public async Task Wait(int duration)
        {
            try
            {
                await GameTimer.Wait(duration, null, _token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }

    [SlotResource("slot/popups/bingo_win/scene.object")]
    internal class BingoPopup : PopupV3Layout<Unit>
    {
        private const string TotalWinAmountTextId = "total_win_text";
        private const string BingoWinAmountTextId = "bingo_win_text";
        private const string JackpotWinAmountTextId = "jackpot_win_text";
        private const string CollectButtonId = "collect_button";

        private IReadOnlyList<TextRendererNode> _totalWinText;
        private IReadOnlyList<TextRendererNode> _bingoWinText;
        private IReadOnlyList<TextRendererNode> _jackpotWinText;
        private ButtonNode _collectButton;

        public BingoPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Collects every matching text node, so each copy of an amount gets updated.
        /// </summary>
        protected override void InitializeComponents()
        {
            _totalWinText = _sceneObject.FindAllById<TextRendererNode>(TotalWinAmountTextId);
            _bingoWinText = _sceneObject.FindAllById<TextRendererNode>(BingoWinAmountTextId);
            _jackpotWinText = _sceneObject.FindAllById<TextRendererNode>(JackpotWinAmountTextId);
            _collectButton = _sceneObject.FindById<ButtonNode>(CollectButtonId);

            _collectButton.Clicked += OnCollectButtonClicked;
        }

        /// <summary>
        /// The total text is the sum of winAmount and jackpotAmount. A negative jackpotId selects
        /// the "bingo" state, which matches the -1 from GetJackpotId; otherwise the state is "jp_"
        /// plus the id, e.g. "jp_2".
        /// </summary>
        public void Init(long winAmount, long jackpotAmount, int jackpotId)
        {
            string total = (winAmount + jackpotAmount).ToCommaSeparatedString();
            _totalWinText.ForEach(x => x.TextRenderer.Text = total);

            _bingoWinText.ForEach(x => x.TextRenderer.Text = winAmount.ToCommaSeparatedString());
            _jackpotWinText.ForEach(x => x.TextRenderer.Text = jackpotAmount.ToCommaSeparatedString());

            string stateId = jackpotId < 0 ? "bingo" : $"jp_{jackpotId}";
            (_sceneObject as ControlNode).PostStateMachineEvent(stateId);
        }

        protected virtual void OnCollectButtonClicked()
        {
            Close();
        }

        /// <summary>
        /// Unsubscribes the collect handler only on explicit disposal, before the base class
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                _collectButton.Clicked -= OnCollectButtonClicked;
            }

            base.Dispose(disposing);
        }
    }
}
