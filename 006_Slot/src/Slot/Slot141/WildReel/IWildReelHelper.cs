namespace TelmeRia.Slot.Slot.Slot141.WildReel
{
    /// <summary>The wild reels of slot 141 (the reels its wild reel component shows).</summary>
    public interface IWildReelHelper
    {
    }
}
