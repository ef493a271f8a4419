/*
 * Holds one quest's parsed state as public fields, with CopyTo writing every field into another
 * instance.
 */
using TelmeRia.Slot.SlotCommon.Slot223;

namespace TelmeRia.Slot.Slot.Slot223.Progressive.Quest
{
    internal class QuestInfo
    {
        public int Index;
        public QuestType Type;
        public int Progress;
        public int OldProgress;
        public int Size;
        public int LampIndex;
        public int LampCount;
        public int TierIndex;
        public string Reels;
        public double WinAmount;
        
        /// <summary>
        /// Overwrites all ten fields of dest; Reels is a string reference, so both instances then
        /// point to the same immutable text.
        /// </summary>
        public void CopyTo(QuestInfo dest)
        {
            dest.Index = Index;
            dest.Type = Type;
            dest.Progress = Progress;
            dest.OldProgress = OldProgress;
            dest.Size = Size;
            dest.LampIndex = LampIndex;
            dest.LampCount = LampCount;
            dest.TierIndex = TierIndex;
            dest.Reels = Reels;
            dest.WinAmount = WinAmount;
        }
    }
}
