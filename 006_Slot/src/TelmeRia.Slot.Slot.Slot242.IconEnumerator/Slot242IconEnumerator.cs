/*
 * Icon enumerator that takes the base icon and swaps two placeholder ids. A fake bank pig becomes
 * a random configured bank pig icon, a fake wild becomes a random chest wild, and any other icon
 * passes through unchanged. The base is sized from the regular reel and line counts.
 */
using TelmeRia.Slot.SlotCommon.Slot242;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot242.IconEnumerator
{
    internal class Slot242IconEnumerator : DefaultIconEnumerator
    {
        private readonly Slot242Config _slotConfig;

        public Slot242IconEnumerator(Slot242Config slotConfig)
            : base(slotConfig.Regular.ReelCount, slotConfig.Regular.LineCount)
        {
            _slotConfig = slotConfig;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            int baseIcon = base.GetNext(reelIndex, enumerationIndex);

            // The checks run in order, so if both fake ids were equal, the bank pig branch would
            // win.
            if (baseIcon == _slotConfig.Regular.FakeBankPigIconId)
            {
                return Slot242Helper.GetRandomItem(_slotConfig.Regular.BankPigIcons);
            }

            if (baseIcon == _slotConfig.Regular.FakeWildIconId)
            {
                return Slot242Helper.GetRandomItem(_slotConfig.Chest.ChestWildIds);
            }

            return baseIcon;
        }
    }
}
