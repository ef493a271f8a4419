namespace TelmeRia.Slot.Slot.Slot221
{
    /// <summary>An icon enumerator that shows, at the enumeration ids a nudge moves over, the icons of the nudged win.</summary>
    public interface IDynamicNudgingIconEnumerator : ReelsEngine.IIconEnumerator
    {
        void MapNudgedWinIndex(int reel, uint enumerationId, int iconId);
        void ClearNudgedWinIndexes();
    }
}
