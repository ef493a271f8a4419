/*
 * Connects the shared scatter game selector to this machine's popup and data. CreateScatterPopup
 * builds Slot322ScatterPopup through the UI factory. GetPopupConfiguration describes two buttons
 * whose names follow "item_{0}" and adds the free spins count read from the current spin response.
 */
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.ScatterPopup
{
    internal class
        Slot322ScatterSelectionComponent : ScatterGameSelectorComponent
    {
        private readonly Slot322ScatterGameDataProvider _scatterDataProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot322ScatterSelectionComponent(IStageHolder stageHolder, Slot322ScatterGameDataProvider scatterDataProvider, ISlotUiControlFactory slotUiControlFactory)
            : base(stageHolder)
        {
            _scatterDataProvider = scatterDataProvider;
            _slotUiControlFactory = slotUiControlFactory;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            // Creation here is synchronous, unlike the async factory calls used for the jackpot
            // popups.
            return _slotUiControlFactory.CreateAndInitialize<Slot322ScatterPopup>();
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            // The free spins count is read when the configuration is built, so it reflects the
            // spin response current at that moment.
            return new Slot322ScatterPopupConfigurationDto()
            {
                ButtonCount = 2,
                ButtonNamePattern = "item_{0}",
                FreeSpinsCount = _scatterDataProvider.GetFreeSpinsCount()
            };
        }
    }
}
