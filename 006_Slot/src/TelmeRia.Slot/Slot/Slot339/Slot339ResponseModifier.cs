using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// Slot 339's spin response modifier: puts the spin's dynamic icons (the cash and bag icons the server sends apart)
    /// back on the view reels, as 348's ReverseDynamicIconModifier does for its sibling (a guess: the sources do not say
    /// what 339's own modifier changed).
    /// </summary>
    public class Slot339ResponseModifier : ReverseDynamicIconModifier<SpinResponse>
    {
    }
}
