using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Slot.Slot.Slot218.DataProvider;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The eggs of slot 218's family (218, 245, 288): the white egg, the golden eggs (four of them pay a jackpot) and
    /// the coloured eggs (each fills its progress), and the engines of the re-spins' cells. The icon ids and engines
    /// are guesses: the sources name the white egg (14), the coloured eggs (34-38, by Slot218TetrisAnimator's colour map) and the empty cell of the field (39).
    /// </summary>
    public static class Slot218Constants
    {
        public const int WhiteEggIconId = 14;

        public static readonly int[] GoldenEggIds = { 29, 30, 31, 32, 33 };

        public static readonly int[] ColoredEggIds = { 34, 35, 36, 37, 38 };

        public static readonly int[] AllEggsIconIds = new[] { WhiteEggIconId }.Concat(GoldenEggIds).Concat(ColoredEggIds).ToArray();

        public static readonly IReadOnlyDictionary<int, JackpotTypes> GoldenIconToJackpot = new Dictionary<int, JackpotTypes>
        {
            { 30, JackpotTypes.Mini },
            { 31, JackpotTypes.Minor },
            { 32, JackpotTypes.Major },
            { 33, JackpotTypes.Mega },
        };

        public static readonly IReadOnlyDictionary<int, ColoredEggsEnum> ColoredIconToProgress = new Dictionary<int, ColoredEggsEnum>
        {
            { 38, ColoredEggsEnum.Pink },
            { 34, ColoredEggsEnum.Green },
            { 35, ColoredEggsEnum.Blue },
            { 36, ColoredEggsEnum.Purple },
            { 37, ColoredEggsEnum.Red },
        };

        /// <summary>The golden egg whose jackpot a full progress of a coloured egg pays (the pink one gives free spins).</summary>
        public static readonly IReadOnlyDictionary<int, int> ColoredIconIdToGoldenPayingIconId = new Dictionary<int, int>
        {
            { 34, 30 },
            { 35, 31 },
            { 36, 32 },
            { 37, 33 },
        };

        public static readonly int[] RespinsEngines = Enumerable.Range(1, 15).ToArray();
    }
}
