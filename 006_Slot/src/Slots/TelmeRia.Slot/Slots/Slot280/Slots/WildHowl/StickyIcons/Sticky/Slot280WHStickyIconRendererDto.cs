/*
 * Immutable settings for one sticky renderer: its engine, the background icon id drawn under each
 * sticky icon, the ids that stick, and the scene ids of its landing and win sounds.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky
{
    internal class Slot280WHStickyIconRendererDto
    {
        public int EngineIndex { get; }
        public int BgIconId { get; }
        public IList<int> StickyIconsIds { get; }
        public string LandingSoundName { get; }
        public string WinSoundName { get; }

        public Slot280WHStickyIconRendererDto(int engineIndex, int bgIconId, IList<int> stickyIconsIds, string landingSoundName, string winSoundName)
        {
            EngineIndex = engineIndex;
            BgIconId = bgIconId;
            StickyIconsIds = stickyIconsIds;
            LandingSoundName = landingSoundName;
            WinSoundName = winSoundName;
        }
    }
}
