using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Shared.Maas.Model.MysteryIconReplacement
{
    // A mystery icon at Position (reel, line) that turned from one icon into another.
    public class SlotMysteryIconReplacementModel
    {
        public Point Position { get; set; }
        public int FromIconId { get; set; }
        public int ToIconId { get; set; }
    }

    public class SlotMysteryIconReplacementsModel
    {
        public List<SlotMysteryIconReplacementModel> IconReplacements { get; }

        public SlotMysteryIconReplacementsModel(List<SlotMysteryIconReplacementModel> iconReplacements)
        {
            IconReplacements = iconReplacements ?? new List<SlotMysteryIconReplacementModel>();
        }
    }
}
