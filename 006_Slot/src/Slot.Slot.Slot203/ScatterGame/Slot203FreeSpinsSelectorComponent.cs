/*
 * Scatter-game selector for Slot203 with a two-button popup. The popup is created with the current
 * response, config and helper. Parsing a scatter response also publishes the average bet. Starting
 * free spins writes the chosen count into the response, sends a free-spins Start and waits on its
 * awaiter, then sends UpdateCount and resumes the game state machine.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.SlotCommon.Slot203;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot.Slot.Slot203.Progressive;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot203.ScatterGame
{
    internal class Slot203FreeSpinsSelectorComponent : ScatterGameSelectorComponent
    {
        private readonly Slot203Config _slotConfig;
        private readonly Slot203Helper _slotHelper;

        public Slot203FreeSpinsSelectorComponent(Slot203Config slotConfig, Slot203Helper slotHelper, IStageHolder stageHolder)
            : base(stageHolder)
        {
            _slotConfig = slotConfig;
            _slotHelper = slotHelper;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            // PostInitialize must follow creation, since the popup's texts and its config come
            // from it.
            var scatterPopup = MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot203ScatterPopup>();
            scatterPopup.PostInitialize(CurrentResponse, _slotConfig, _slotHelper);
            return scatterPopup;
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            return new ScatterPopupConfigurationDto
                   {
                       ButtonCount = 2
                   };
        }

        protected override GameSelected ParseResponse(ScatterResponse response, int selectedId)
        {
            // Sent asynchronously and not awaited before the base class parses the response.
            MachineEnvironment.EventAggregator.SendMessageAsync(new Slot203Events.AverageBetChanged(response.AverageBet));
            return base.ParseResponse(response, selectedId);
        }

        protected override async void StartFreeSpins(GameSelected gameSelected, SpinResponse response)
        {
            // The selected game's TotalWin is taken as the number of free spins, truncated by the
            // cast; 10.0 gives 10.
            var totalFreeSpins = (int) gameSelected.TotalWin;
            // The response is updated so that code reading it later sees free spins beginning with
            // the full count.
            response.freeSpinModeId = gameSelected.SelectedInfo.Id;
            response.CurrentFreeSpins = totalFreeSpins;
            response.TotalFreeSpins = totalFreeSpins;
            response.FreeSpins.Count = totalFreeSpins;
            response.FreeSpins.IsBegin = true;

            var freeSpinStart = new Awaiter();
            // The reference is taken before sending; the method waits on the awaiter's Task below.
            freeSpinStart.AddRef();
            MachineEnvironment.EventAggregator
                              .SendMessage(new TelmeRia.Core.EventArgs.FreeSpins.Start(freeSpinStart, 0,
                                                                                          response.TotalFreeSpins,
                                                                                          response.CurrentFreeSpins,
                                                                                          response.freeSpinModeId));

            await freeSpinStart.Task;

            // Sent only after Start has completed, with the total as both the total and the
            // current count.
            MachineEnvironment.EventAggregator.SendMessageAsync(new TelmeRia.Core.EventArgs.FreeSpins.UpdateCount(
                                                                    response.TotalFreeSpins, response.TotalFreeSpins, 0));

            // The state machine continues only after the whole free-spins start sequence.
            GameStateMachine.Resume();
        }
    }
}
