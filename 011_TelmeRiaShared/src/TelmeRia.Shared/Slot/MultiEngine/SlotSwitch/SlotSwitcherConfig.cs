namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>One game mode of a multi engine slot: the reel engines it shows and the states of its slot objects.</summary>
    public class SlotSwitcherConfig
    {
        public int GameMode { get; set; }

        public int[] EngineIndexes { get; set; }

        public string ActiveState { get; set; }

        public string InactiveState { get; set; }
    }
}
