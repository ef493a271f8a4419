using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Slot.Slot.Slot218.DataProvider;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The eggs of slot 218's family (218, 245, 288): the white egg, the golden eggs (four of them pay a jackpot) and
    /// the coloured eggs (each fills its progress), and the engines of the re-spins' cells. The icon ids and engines
    /// are guesses: the sources name only the white egg (14).
    /// </summary>
    public static class Slot218Constants
    {
        public const int WhiteEggIconId = 14;

        public static readonly int[] GoldenEggIds = { 13, 15, 16, 17, 18 };

        public static readonly int[] ColoredEggIds = { 19, 20, 21, 22, 23 };

        public static readonly int[] AllEggsIconIds = new[] { WhiteEggIconId }.Concat(GoldenEggIds).Concat(ColoredEggIds).ToArray();

        public static readonly IReadOnlyDictionary<int, JackpotTypes> GoldenIconToJackpot = new Dictionary<int, JackpotTypes>
        {
            { 15, JackpotTypes.Mini },
            { 16, JackpotTypes.Minor },
            { 17, JackpotTypes.Major },
            { 18, JackpotTypes.Mega },
        };

        public static readonly IReadOnlyDictionary<int, ColoredEggsEnum> ColoredIconToProgress = new Dictionary<int, ColoredEggsEnum>
        {
            { 19, ColoredEggsEnum.Pink },
            { 20, ColoredEggsEnum.Green },
            { 21, ColoredEggsEnum.Blue },
            { 22, ColoredEggsEnum.Purple },
            { 23, ColoredEggsEnum.Red },
        };

        /// <summary>The golden egg whose jackpot a full progress of a coloured egg pays (the pink one gives free spins).</summary>
        public static readonly IReadOnlyDictionary<int, int> ColoredIconIdToGoldenPayingIconId = new Dictionary<int, int>
        {
            { 20, 15 },
            { 21, 16 },
            { 22, 17 },
            { 23, 18 },
        };

        public static readonly int[] RespinsEngines = Enumerable.Range(1, 15).ToArray();
    }
}
