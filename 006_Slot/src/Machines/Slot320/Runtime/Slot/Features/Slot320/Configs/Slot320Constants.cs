/*
 * Holds fixed engine indexes, game mode ids, and the scene and sound names used by this machine.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Configs
{
    public static class Slot320Constants
    {
        public const int RegularEngineIndex = 0;
        public const int ReSpinsEngineIndex = 1;
        public const int BonusReelEngineIndex = 4;

        /// <summary>
        /// The re-spin engines are 1, 2 and 3. The list is a static field that anyone can change,
        /// so a change is seen by every reader.
        /// </summary>
        public static List<int> RespinsReelsEngineIndexes = new List<int>
        {
            ReSpinsEngineIndex, 2, 3
        };

        //GameModes
        public const int RegularGameMode = 0;
        public const int RespinGameMode = 1;
        /// <summary>
        /// This is the value that the super re-spin conditions compare with ReSpinModeId.
        /// </summary>
        public const int SuperRespinGameMode = 2;

        public const string BonusBackgroundSound = "bonus_bg";

        public const string AnimIconsHolder = "anim_icons_holder_0";
    }
}
