/*
 * Free-spins selector that opens a two-button scatter popup chosen by game stage. When a choice is
 * made, it writes the selected mode and spin count into the response. It then sends the Started
 * and UpdateCount messages and resumes the game state machine. The popup sets its spin-count text
 * and reel-number animation from the response, and after the base selection animation it plays
 * "win" on the chosen button before waiting.
 */
using TelmeRia.Core.EventArgs;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Core.EventArgs.FreeSpins;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot223.ScatterGame
{
    internal class Slot223FreeSpinsSelectorComponent : ScatterGameSelectorComponent
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot223FreeSpinsSelectorComponent(IEventAggregator eventAggregator, IStageHolder stageHolder) : base(stageHolder)
        {
            _eventAggregator = eventAggregator;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            // Game stage 0 opens the "scatter" popup; any other stage opens "super_scatter".
            string popupId = CurrentResponse.GameStage == 0 ? "scatter" : "super_scatter";
            var popup = MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot223ScatterPopup>(popupId);
            popup.PostInitialize(CurrentResponse);
            return popup;
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            return new ScatterPopupConfigurationDto { ButtonCount = 2 };
        }

        protected override void StartFreeSpins(GameSelected gameSelected, SpinResponse response)
        {
            // The selection's TotalWin is taken as the spin count and cast to int; 12.0 gives 12.
            int freeSpinsCount = (int)gameSelected.TotalWin;
            // The mode id is stored before Started is sent, so the message carries it.
            response.freeSpinModeId = gameSelected.SelectedInfo.Id;
            response.CurrentFreeSpins = freeSpinsCount;
            response.TotalFreeSpins = freeSpinsCount;
            response.FreeSpins.Count = freeSpinsCount;
            response.FreeSpins.IsBegin = true;
            // Starts at 0 with the total written just above for both total and count.
            _eventAggregator.SendMessage(new Started(0, response.TotalFreeSpins, response.FreeSpins.Count, response.freeSpinModeId));
            _eventAggregator.SendMessageAsync(new UpdateCount(response.TotalFreeSpins, response.TotalFreeSpins, 0));
            // Resumes only after the response fields are set and both messages are sent.
            GameStateMachine.Resume();
        }
    }

    [DynamicSlotResource("slot/popups/{scatter}/scene.object")]
    internal class Slot223ScatterPopup : ScatterGameSelectorPopup
    {
        private const int DelayBeforePopupClose = 3000;

        public Slot223ScatterPopup(ContainerNode node) : base(node)
        {
        }

        public void PostInitialize(SpinResponse current)
        {
            // Text shows the response's NewFreeSpinsCount.
            FindById<AbstractTextRendererNode>("freespin_text").TextRenderer.Text = current.NewFreeSpinsCount.ToString();
            AbstractNode reelsAnimationHolder = FindById<AbstractNode>("reels_numbers");
            // Game stage 1 maps to "tier0" and any other stage to "tier1"; the null-conditional
            // call skips this when the node is missing.
            string stateMachineState = current.GameStage == 1 ? "tier0" : "tier1";
            reelsAnimationHolder?.PostStateMachineEvent(stateMachineState);
        }

        protected override async Task AnimateSelectedButtonAsync()
        {
            await base.AnimateSelectedButtonAsync();
            Buttons[SelectedButtonId].PostStateMachineEvent("win");
            // Holds the popup open for DelayBeforePopupClose after the win state is posted.
            await GameTimer.Wait(DelayBeforePopupClose);
        }
    }
}
