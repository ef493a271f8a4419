namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>Kind of win effect shown in the footer; its lower-case name is the state machine event of the win glow.</summary>
    public enum WinType
    {
        Active,
        X2
    }
}
