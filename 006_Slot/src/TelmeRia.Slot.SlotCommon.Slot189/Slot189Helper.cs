using System;

namespace TelmeRia.Slot.SlotCommon.Slot189
{
    /// <summary>Helpers of slot 189.</summary>
    public static class Slot189Helper
    {
        private static readonly Random Random = new Random();

        /// <summary>A random icon of the regular game's icons (the scatter where the config names none).</summary>
        public static int GetRandomIcon(Slot189RegularConfig config)
        {
            return config.Icons.Length == 0 ? config.ScatterIconId : config.Icons[Random.Next(config.Icons.Length)];
        }
    }
}
