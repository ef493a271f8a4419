using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>Switches the jackpot indicator ("jackpot_indicator" of the slot scene) on or off. The node and state names are a guess.</summary>
    public class Slot268JackpotIndicatorSwitcher
    {
        private readonly ISlotSceneProvider _sceneProvider;

        public Slot268JackpotIndicatorSwitcher(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public void Switch(bool isOn)
        {
            _sceneProvider.SlotScene?.FindById<ControlNode>("jackpot_indicator")?.PostStateMachineEvent(isOn ? "on" : "off");
        }
    }
}
