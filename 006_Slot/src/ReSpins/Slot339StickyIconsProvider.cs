/*
 * Finds positions on the current view reels that should get a new sticky icon: cells whose icon id
 * is in StickyIconIds and which the holder does not already occupy. Results are yielded lazily, so
 * the response and the holder are read as the caller enumerates, not when the method is called.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339StickyIconsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339StickyIconsHolder _stickyIconsHolder;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339StickyIconsProvider(IResponseProvider<SpinResponse> responseProvider, 
            Slot339StickyIconsHolder stickyIconsHolder, Slot339IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            _stickyIconsHolder = stickyIconsHolder;
            _iconsConfig = iconsConfig;
        }
        
        public IEnumerable<IconIndex> GetStickyIcons()
        {
            var response = _responseProvider.Current;
            for (var reel = 0; reel < response.ViewReels.Count; reel++)
            {
                for (var line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    if (IsStickablePosition(reel, line))
                    {
                        // ViewReels is indexed by reel, then line; a sticky id at ViewReels[2][1]
                        // with no icon at Point(2,1) yields IconIndex(2, 1, id, true).
                        yield return new IconIndex(reel, line, response.ViewReels[reel][line], true);
                    }
                }
            }
        }

        private bool IsStickablePosition(int reel, int line)
        {
            var containsIcon = _stickyIconsHolder.ContainsIcon(new Point(reel, line));
            var isStickyIcon = _iconsConfig.StickyIconIds.Contains(GetIconIndex(new Point(reel, line)));
            return !containsIcon && isStickyIcon;
        }

        private int GetIconIndex(Point position)
        {
            return _responseProvider.Current.ViewReels[position.X][position.Y];
        }
    }
}
