/*
 * Static holder for one global SlotsGame, marked obsolete: Initialize sets it and DeInitialize
 * clears it to null.
 */
using System;

namespace Slots.Common.Scene
{
    [Obsolete("Not used anymore, cuz it very hard to testing ")]
    public class StaticSlot
    {
        public static SlotsGame Game { get; private set; }

        public static void Initialize(SlotsGame game)
        {
            StaticSlot.Game = game;
        }
                
        public static void DeInitialize()
        {
            StaticSlot.Game = null;
        }
    }
}
