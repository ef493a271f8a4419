/*
 * Mutable record grouping, for one icon, its active flag and bet, the animation, sound and
 * activator objects used to show it, its reel icon ids for regular and free spins, and its reel
 * positions.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Core.BaseGame;
using Monosyne.Scene.V3;
using Monosyne.Actions;

namespace TelmeRia.Slot.Slot.Slot125
{
    class IconInfo
    {
        public bool IsActive;
        public double Bet;
        public AnimElement Icon;
        public AnimElement Effect;
        public AnimElement Jackpot;
        public SoundPlayerNode Sound;
        public ActionActivator ActionActivator;
        public ReelIconInfo RegularSpinReelIconsIds;
        public ReelIconInfo FreeSpinReelIconsIds;
        public List<IconIndex> ReelIcons;
    }
}
