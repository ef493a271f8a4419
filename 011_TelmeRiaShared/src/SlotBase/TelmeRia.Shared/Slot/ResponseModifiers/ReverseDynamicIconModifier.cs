using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.ReponseModifiers
{
    /// <summary>
    /// Puts the spin's dynamic icons (feature DYNAMIC_ICON: an icon id at a position, counted line by line) back on
    /// the view reels, in place of the icon the reels hold there.
    /// </summary>
    public class ReverseDynamicIconModifier<TResponse> : IResponseModifier<TResponse> where TResponse : SpinResponse
    {
        public void Modify(TResponse current, TResponse previous)
        {
            if (current?.ViewReels == null || current.ViewReels.Count == 0)
                return;

            foreach (var dynamicIcon in current.GetDynamicIcons())
            {
                var index = current.ViewReels.GetIndex(dynamicIcon.position);
                current.ViewReels[index.Reel][index.Line] = dynamicIcon.id;
            }
        }
    }
}
