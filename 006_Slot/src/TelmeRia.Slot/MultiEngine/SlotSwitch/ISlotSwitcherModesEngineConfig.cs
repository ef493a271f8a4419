namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
    /// <summary>The slot modes (regular, free spins, respins) and the engines each mode shows.</summary>
    public interface ISlotSwitcherModesEngineConfig : ISlotSwitcherConfig, ISlotSwitcherEngineConfig
    {
    }
}
