/*
 * One candidate replacement icon and its relative weight in a MysteryWeights draw.
 */
namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data
{
    public class MysteryWeightedEntry
    {
        public int IconId { get; set; }

        public int Weight { get; set; }

        public MysteryWeightedEntry(int iconId, int weight)
        {
            IconId = iconId;
            Weight = weight;
        }
    }
}
