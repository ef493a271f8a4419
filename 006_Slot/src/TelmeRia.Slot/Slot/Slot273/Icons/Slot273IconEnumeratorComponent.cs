using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot273.Icons
{
    /// <summary>273's icon enumerators: one per reel engine, as every multi-engine machine's (its fake reels are put
    /// on them by Slot273FakeReelsController).</summary>
    public class Slot273IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
    }
}
