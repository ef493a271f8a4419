/*
 * Reel engine for slot 79 that rewrites the win tapes passed to Stop while the slot is in regular
 * free spins. Each free-spin icon id (4 to 7) gets ICON_OFFSET added, so 5 stops as 19. In any
 * other state the tapes reach the base unchanged. The slot state is checked again on every Stop
 * call.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79ReelEngine : ReelEngine
    {
        private readonly SlotStateProvider _slotState;

        public Slot79ReelEngine(
            Game game, 
            IReelsIconsObject iconRenderObject, 
            IReelsIconsObject animIconRenderObject, 
            IIconModel iconModel, 
            IReelsConfig config, 
            IIconEnumerator iconEnumerator, 
            SlotStateProvider slotState,
            bool fixFirstLineShift = false
        ) : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
            _slotState = slotState;
        }

        public override void Stop(int reelIndex, IEnumerable<int> winTapes)
        {
            base.Stop(reelIndex, _slotState.IsRegularFreespins ? PrepareWinTapes(winTapes) : winTapes);
        }

        private IEnumerable<int> PrepareWinTapes(IEnumerable<int> winTapes)
        {
            // Copying into a new list enumerates the sequence once and leaves the caller's
            // sequence untouched.
            var winTapeList = new List<int>(winTapes);

            for(int i = 0; i < winTapeList.Count; i++)
            {
                if (Slot79Constants.CUSTOM_ON_FS_ICONS.Contains(winTapeList[i]))
                {
                    winTapeList[i] += Slot79Constants.ICON_OFFSET;
                }
            }

            return winTapeList;
        }
    }
}
