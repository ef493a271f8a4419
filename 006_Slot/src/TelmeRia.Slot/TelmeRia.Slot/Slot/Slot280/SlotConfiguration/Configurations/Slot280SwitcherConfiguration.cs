namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    /// <summary>
    /// How the slot switcher shows a mode: the scene node that holds the mode's slots and the states it is posted
    /// when the mode becomes active or inactive (at once, or animated).
    /// </summary>
    internal class Slot280SwitcherConfiguration
    {
        public string HolderName { get; set; }
        public string ActiveState { get; set; }
        public string InactiveState { get; set; }
        public string AnimActiveState { get; set; }
        public string AnimInactiveState { get; set; }
    }
}
