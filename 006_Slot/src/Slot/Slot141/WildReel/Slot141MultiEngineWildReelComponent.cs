using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot141.WildReel
{
    /// <summary>The wild reels of slot 141 on its engines, found by its wild reel helper.</summary>
    internal class Slot141MultiEngineWildReelComponent : SlotComponent
    {
        private readonly IWildReelHelper _helper;

        public Slot141MultiEngineWildReelComponent(IWildReelHelper helper)
        {
            _helper = helper;
        }
    }
}
