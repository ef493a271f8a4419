/*
 * Pairs a sticky-icon renderer with the slot mode it was created for and the reel mapping used to
 * cut its engine's reels out of a spin response. All three values are fixed at construction.
 */
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconRendererInfo
    {
        public int Mode { get; }
        public MultiEngineReelMapping Mapping { get; }
        public ISlot317StickyIconRenderer Renderer { get; }

        public Slot317StickyIconRendererInfo(
            int mode,
            MultiEngineReelMapping mapping,
            ISlot317StickyIconRenderer renderer
        )
        {
            Mode = mode;
            Mapping = mapping;
            Renderer = renderer;
        }
    }
}
