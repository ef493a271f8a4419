/*
 * Immutable settings for one frame renderer: the engine it works on, the frame icon id, the icon
 * ids that get a frame, and an optional landing sound name.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame
{
    internal class Slot280WHIconFrameRendererDto
    {
        public int EngineIndex { get; }
        public int FrameIconId { get; }
        public IList<int> IconsIds { get; }
        public string LandingSoundName { get; }

        public Slot280WHIconFrameRendererDto(int engineIndex, int frameIconId, IList<int> iconsIds, string landingSoundName)
        {
            EngineIndex = engineIndex;
            FrameIconId = frameIconId;
            IconsIds = iconsIds;
            LandingSoundName = landingSoundName;
        }
    }
}
