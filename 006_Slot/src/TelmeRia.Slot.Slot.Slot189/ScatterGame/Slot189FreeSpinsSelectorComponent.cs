using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot189.ScatterGame
{
    /// <summary>
    /// The free spins selector of slot 189's scatter game: on a mini-game scatter the player picks one of the two
    /// choices of the scatter popup; the free spins it gives start (as Slot223's selector starts them).
    /// </summary>
    public class Slot189FreeSpinsSelectorComponent : ScatterGameSelectorComponent
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot189FreeSpinsSelectorComponent(IEventAggregator eventAggregator, IStageHolder stageHolder) : base(stageHolder)
        {
            _eventAggregator = eventAggregator;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<ScatterGameSelectorPopup>();
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            return new ScatterPopupConfigurationDto { ButtonCount = 2 };
        }

        protected override void StartFreeSpins(GameSelected gameSelected, SpinResponse response)
        {
            var freeSpinsCount = (int)gameSelected.TotalWin;
            response.freeSpinModeId = gameSelected.SelectedInfo.Id;
            response.CurrentFreeSpins = freeSpinsCount;
            response.TotalFreeSpins = freeSpinsCount;
            response.FreeSpins.Count = freeSpinsCount;
            response.FreeSpins.IsBegin = true;
            _eventAggregator.SendMessage(new Started(0, response.TotalFreeSpins, response.FreeSpins.Count, response.freeSpinModeId));
            _eventAggregator.SendMessageAsync(new UpdateCount(response.TotalFreeSpins, response.TotalFreeSpins, 0));
            GameStateMachine.Resume();
        }
    }
}
