using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The reels of slot 137's respin answers hold only the icons that stick (moon and jackpot icons): every other
    /// position shows the empty icon, as the respin engines' fake reels do (Slot137IconEnumeratorComponent).
    /// </summary>
    internal class Slot137ResponseReelsModifier : IResponseModifier<SpinResponse>
    {
        private readonly IList<int> _stickyIconIds;
        private readonly int _emptyIconId;

        public Slot137ResponseReelsModifier(IList<int> stickyIconIds, int emptyIconId)
        {
            _stickyIconIds = stickyIconIds;
            _emptyIconId = emptyIconId;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (current?.ViewReels == null || current.TotalReSpins == 0)
            {
                return;
            }

            foreach (var reel in current.ViewReels)
            {
                for (var line = 0; line < reel.Count; line++)
                {
                    if (!_stickyIconIds.Contains(reel[line]))
                    {
                        reel[line] = _emptyIconId;
                    }
                }
            }
        }
    }
}
