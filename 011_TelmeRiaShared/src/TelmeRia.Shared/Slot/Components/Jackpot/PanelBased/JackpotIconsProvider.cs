using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    // Knows which icons stand for which jackpot: the i-th list holds the icons of jackpot i.
    public class JackpotIconsProvider
    {
        private readonly IList<int>[] _iconsByJackpot;

        public JackpotIconsProvider(params IList<int>[] iconsByJackpot)
        {
            _iconsByJackpot = iconsByJackpot?.Select(i => i ?? new List<int>()).ToArray() ?? new IList<int>[0];
            JackpotIcons = _iconsByJackpot.SelectMany(i => i).Distinct().ToList();
        }

        public IList<int> JackpotIcons { get; }

        // The jackpot an icon stands for, or -1 when it is no jackpot icon.
        public int GetJackpotId(int iconId)
        {
            for (var i = 0; i < _iconsByJackpot.Length; i++)
            {
                if (_iconsByJackpot[i].Contains(iconId))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
