/*
 * Handles the free-spins End message by walking the current response's view reels. Wherever a cell
 * holds one of the free-spin icons (4 to 7), it writes that raw id, for example 5, into the
 * DrawableIndex component of the stopped entity at the same position. Other cells are left as they
 * are. Initialize must run before any End arrives, because it resolves the component index.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using ReelsEngine.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79DynamicIconUpdateComponent : ListenerSlotComponent, IListener<End>
    {
        private readonly IReelEngine _reelEngine;

        private Index _drawableIndex;

        public Slot79DynamicIconUpdateComponent(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public override void Initialize()
        {
            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        }

        public void Handle(End message)
        {
            ReplaceFreeSpinsIcons();
        }

        private void ReplaceFreeSpinsIcons()
        {
            // The outer index is the reel and the inner one is the row, matching the
            // GetStopedEntity(i, j) arguments.
            List<List<int>> viewReel = CurrentResponse.ViewReels;
            for (int i = 0; i < viewReel.Count; i++)
            {
                for (int j = 0; j < viewReel[i].Count; j++)
                {
                    if (Slot79Constants.CUSTOM_ON_FS_ICONS.Contains(viewReel[i][j]))
                    {
                        _reelEngine.GetStopedEntity(i, j).Set(_drawableIndex, viewReel[i][j]);
                    }
                }
            }
        }
    }
}
