/*
 * Icon enumerator for slot 79 that starts from the config reels prepared by
 * ShiftIconsConfigReelsPreparer. In the initial reels it replaces every bonus icon (1 or 16) with
 * a randomly chosen free-spin icon.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79IconEnumeratorComponent : GameConfigIconEnumeratorComponent
    {
        public Slot79IconEnumeratorComponent() : base(new ShiftIconsConfigReelsPreparer())
        {
        }

        protected override List<List<int>> GetInitialReels
        {
            get
            {
                // A new Random is created on each read of the property. Replacements are written
                // into the list returned by the base getter.
                var random = new Random();
                List<List<int>> reels = base.GetInitialReels;
                
                for (int i = 0; i < reels.Count; i++)
                {
                    for (int j = 0; j < reels[i].Count; j++)
                    {
                        if (Slot79Constants.BONUS_ICONS.Contains(reels[i][j]))
                        {
                            // Next(4) yields 0 to 3, which picks icon 4, 5, 6 or 7.
                            reels[i][j] = Slot79Constants.CUSTOM_ON_FS_ICONS[random.Next(Slot79Constants.CUSTOM_ON_FS_ICONS.Count)];
                        }
                    }
                }

                return reels;
            }
        }
    }
}
