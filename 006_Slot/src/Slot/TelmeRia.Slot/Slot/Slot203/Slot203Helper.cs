/*
 * Holds small lookups shared by the Slot203 components: finding the row that holds an icon,
 * filtering progressive states by id, and telling whether the goblin bonus is locked.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot203
{
    public class Slot203Helper
    {
        public int WrongIconIndex => -1;

        /// <summary>
        /// Returns the index of the first row that contains iconId, or -1. For example, with icons
        /// [[1,2],[3,9]] and id 9, the result is 1.
        /// </summary>
        public int GetWildIconIndex(int[][] icons, int iconId)
        {
            for(var i = 0; i < icons.Length; i++)
            {
                if(icons[i].Contains(iconId))
                    return i;
            }

            return WrongIconIndex;
        }

        public IList<ProgressiveState> GetProgressStates(IList states, int[] ids)
        {
            // Expects states to hold a List<ProgressiveState>.
            return (states as List<ProgressiveState>).Where(x => ids.Contains(x.id)).ToList();
        }

        public bool IsGoblinBonusLocked(SpinResponse response)
        {
            // The bonus counts as locked exactly while the response is in the BASE_SPIN stage.
            return response.GameStage == GameStages.BASE_SPIN;
        }
    }
}
