namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory
{
    public enum JackpotItemStructureType
    {
        Static,

        Counting,

        Custom,
    }
}
