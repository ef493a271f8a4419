/*
 * Scatter game selector that creates a Slot83ScatterPopup and configures it with two buttons. The
 * buttons are found by the name pattern item_{0}.
 */
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.Slot83;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83ScatterGameSelectorComponent : ScatterGameSelectorComponent
{
    public Slot83ScatterGameSelectorComponent(IStageHolder stageHolder) : base(stageHolder)
    {
    }

    protected override ScatterGameSelectorPopup CreateScatterPopup()
    {
        return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot83ScatterPopup>();
    }

    protected override ScatterPopupConfigurationDto GetPopupConfiguration()
    {
        return new ScatterPopupConfigurationDto
        {
            ButtonCount = 2,
            ButtonNamePattern = "item_{0}"
        };
    }
}
