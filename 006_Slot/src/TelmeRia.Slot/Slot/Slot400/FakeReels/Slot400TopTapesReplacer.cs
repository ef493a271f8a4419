using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.TopTapesReplacer;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// Puts slot 400's regular icons on the tapes above the view of every engine's reels (after the respins and at the start).
    /// </summary>
    public class Slot400TopTapesReplacer : MultiEngineTopTapesReplacer
    {
        public Slot400TopTapesReplacer(IMultiReelEngine multiReelEngine) : base(multiReelEngine)
        {
        }
    }
}
