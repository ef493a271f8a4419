namespace TelmeRia.Slot.Slot.Slot141.WildReel
{
    /// <summary>The wild reels of slot 141.</summary>
    internal class Slot141WildReelHelper : IWildReelHelper
    {
    }
}
