/*
 * Customizes the scatter pick game. The component builds a popup configured with delays and the
 * current stage's cancellation token. Before base parsing it swaps the entry the player clicked
 * with the entry the server chose. It then turns the result into re-spins by writing the win as
 * the re-spin count and resuming the game state machine. The popup skips the selected-button
 * animation. Its final sequence writes each button's re-spin count, plays "win" on the picked
 * button, waits, dims the rest, waits again, then hands over to the base.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot262.Scatter
{
    internal class Slot262ScatterGameSelectorComponent:ScatterGameSelectorComponent
    {
        private readonly ISlot262ScatterConfig _config;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _uiControlFactory;

        public Slot262ScatterGameSelectorComponent(ISlot262ScatterConfig config, IStageHolder stageHolder, ISlotUiControlFactory uiControlFactory):base(stageHolder)
        {
            _config = config;
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            var popup = _uiControlFactory.CreateAndInitialize<Slot262ScatterPopup>();
            // The popup's delays and token are only set through Init, so it must be called before
            // the popup is used. Taking the current stage's token means the final sequence stops
            // if that stage is cancelled.
            popup.Init(_config.ScatterPopupCloseDelay, _config.ScatterPopupShowUnselectedItemDelay, _stageHolder.CurrentStage.StageCancellationToken);
            return popup;
        }

        protected override GameSelected ParseResponse(ScatterResponse response, int selectedId)
        {
            // Puts the server's chosen entry at the clicked index, so the clicked button shows the
            // awarded result. Example: selectedId 0 and Choose 2 exchange entries 0 and 2. When
            // both are equal, nothing changes.
            var temp = response.ScatterInfos[selectedId];
            response.ScatterInfos[selectedId] = response.ScatterInfos[response.Choose];
            response.ScatterInfos[response.Choose] = temp;
            return base.ParseResponse(response, selectedId);
        }

        protected override void StartReSpins(GameSelected gameSelected, Core.ReelNetAPI.SpinResponse response)
        {
            // The total win is cast to int and becomes the re-spin count, so any fractional part
            // is dropped.
            response.ReSpinCount = (int) gameSelected.TotalWin;
            response.WinType = Core.ReelNetAPI.ExtraWinType.None;
            response.IsScatter = true;
            // Resumes the game state machine so play continues with the modified response.
            GameStateMachine.Resume();
        }
    }
    
    internal class Slot262ScatterPopup : ScatterGameSelectorPopup
    {
        private int _popupCloseDelay;
        private int _showUnselectedItemDelay;
        private System.Threading.CancellationToken _cancellationToken;

        public Slot262ScatterPopup(ContainerNode node) : base(node)
        {
        }

        public void Init(int popupCloseDelay, int showUnselectedItemDelay, System.Threading.CancellationToken cancellationToken)
        {
            _popupCloseDelay = popupCloseDelay;
            _showUnselectedItemDelay = showUnselectedItemDelay;
            _cancellationToken = cancellationToken;
        }

        protected override Task AnimateSelectedButtonAsync()
        {
            // Returns at once, so pressing a button plays no animation of its own.
            return Task.CompletedTask;
        }

        public override async void ShowFinalAnimation(GameSelected gameSelected)
        {
            // When already cancelled, this returns before base.ShowFinalAnimation, so the base
            // finish step is skipped.
            if (_cancellationToken.IsCancellationRequested)
                return;
            try
            {
                for (int i = 0; i < Buttons.Length; i++)
                {
                    var win = Buttons[i].FindById<AbstractTextRendererNode>("win_text");
                    // Indexes ScatterInfos by button position, so it needs at least as many
                    // entries as there are buttons.
                    win.TextRenderer.Text = gameSelected.ScatterInfos[i].ReSpinCount.ToString();
                }
                await Buttons[SelectedButtonId].PostStateMachineEventAsync("win",_cancellationToken);
                await GameTimer.Wait(_showUnselectedItemDelay, null, _cancellationToken);
                // Dims every button except the selected one at the same time and waits for all of
                // them.
                await Task.WhenAll(Buttons
                    .Where((v, i) => i != SelectedButtonId)
                    .Select(x => x.PostStateMachineEventAsync("dimmed", _cancellationToken))
                );
                await GameTimer.Wait(_popupCloseDelay, null, _cancellationToken);
            }
            catch (System.OperationCanceledException)
            {
                // ignored
            }
            // Runs after normal completion and also after a cancellation caught inside the
            // sequence.
            base.ShowFinalAnimation(gameSelected);
        }
    }
}
