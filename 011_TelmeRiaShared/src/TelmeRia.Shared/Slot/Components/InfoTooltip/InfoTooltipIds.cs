namespace TelmeRia.Shared.Slot.Components.InfoTooltip
{
    /// <summary>The names of the info tooltip's nodes on the slot scenes.</summary>
    public static class InfoTooltipIds
    {
        public const string btn_jackpot = "btn_jackpot";
        public const string tooltip = "tooltip";
    }
}
