namespace TelmeRia.Slot.Slot.Slot214.Features
{
    /// <summary>State of one side (his / hers) of the competitive free spins panel; each is a state machine event of the side node.</summary>
    public enum SideState
    {
        Static,
        Dimmed,
        Idle
    }
}
