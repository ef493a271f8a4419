using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Slot.Slot.Slot309.ResponseModifier
{
    /// <summary>
    /// The spin answer of slot 309 (and the slots made on it) as the reels show it: the dynamic icons of the answer
    /// (feature DYNAMIC_ICON, the icons the by-bet progress stars fly from) stand on the view reels in place of the
    /// icon the reels hold there.
    /// </summary>
    public class Slot309ResponseModifier : ReverseDynamicIconModifier<SpinResponse>
    {
    }
}
