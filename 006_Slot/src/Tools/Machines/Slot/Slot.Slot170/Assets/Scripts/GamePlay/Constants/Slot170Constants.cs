/*
 * Gathers the shared numbers for this slot: symbol ids, derived id sets, reel engine indexes,
 * jackpot counts and state names, and animation offsets. Other classes here read them directly,
 * for example AnimEngineIndex in the spin animation and the sticky-icon component, and the scatter
 * and wild ids in the slot params.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170Constants
    {
        /// <summary>
        /// <see cref="TelmeRia.Shared.Slot.Symbols.SlotSymbol.Scatter"/>
        /// </summary>
        public const int ScatterIconId = 1;
        /// <summary>
        /// <see cref="TelmeRia.Shared.Slot.Symbols.SlotSymbol.Wild"/>
        /// </summary>
        public const int WildIconId = 2;
        /// <summary>
        /// <see cref="TelmeRia.Shared.Slot.Symbols.SlotSymbol.Sticky"/>
        /// </summary>
        public const int StickyIconId = 3;
        /// <summary>
        /// <see cref="SlotSymbol.QuickHit"/>
        /// </summary>
        public const int QuickHitIconId = 13;
        /// <summary>
        /// <see cref="SlotSymbol.StickyQuickHit"/>
        /// </summary>
        public const int StickyQuickHitIconId = 26;
        /// <summary>
        /// <see cref="SlotSymbol.TrasformedWild"/>
        /// </summary>
        public const int TrasformedWildIconId = 25;

        /// <summary>
        /// Four consecutive ids, 21 through 22, 23 and 24. Its first element, 21, also sets the
        /// fast cash anticipation duration in the sticky-icon component.
        /// </summary>
        public static int[] FastCashIds = Enumerable.Range(21, 4).ToArray();
        /// <summary>
        /// Depends on FastCashIds being declared above it, because static fields initialize in text
        /// order; if FastCashIds came later, Concat would get null and throw. The result is 21, 22,
        /// 23, 24, 1, 13.
        /// </summary>
        public static int[] LandingIds = FastCashIds.Concat(new[] { ScatterIconId, QuickHitIconId }).ToArray();
        public static List<int> OrderedIcons = new List<int>(new[] { TrasformedWildIconId });
        /// <summary>
        /// Five ids, 6 through 10.
        /// </summary>
        public static int[] IconsForSubstituteOnFreeSpins = Enumerable.Range(6, 5).ToArray();
        /// <summary>
        /// Nine ids, 4 through 12.
        /// </summary>
        public static int[] IconsForSubstituteAfterReSpin = Enumerable.Range(4, 9).ToArray();

        /// <summary>
        /// Engine 0 is the full-size regular engine, which is the first mapping in
        /// Slot170SlotParams.
        /// </summary>
        public const int RegularEngineIndex = 0;

        /// <summary>
        /// Engine 5 is the sixth mapping in Slot170SlotParams, a full-size engine. The regular-spin
        /// animation leaves it out of rotation, and the sticky-icon component uses it as its
        /// default animation engine.
        /// </summary>
        public const int AnimEngineIndex = 5;

        /// <summary>
        /// Yields 0 through 7. Using JackpotCount, which is declared below, is fine because it is a
        /// const and is not subject to field initialization order.
        /// </summary>
        public static readonly IEnumerable<int> JackpotRange = Enumerable.Range(0, JackpotCount);
        /// <summary>
        /// Four ids, 17 through 20.
        /// </summary>
        public static readonly List<int> ProgressiveMiniGames = Enumerable.Range(17, 4).ToList();

        public const int StartJackpotIndex = 4;

        public const int JackpotCount = 8;

        public const int SocialJackpotCount = 2;

        public const int JackpotPanelItemsCount = 10;

        public const int FakeRapidPinkPosition = 19;

        public const string JackpotItemIdPrefix = "jackpot_";

        public const string JackpotPopupStateName = "page";

        public const string JackpotTriggerState = "trigger";

        public const byte JackpotPopupWithFastCashWinAmountStateIndex = 1;

        public const byte JackpotPopupWithoutFastCashWinAmountStateIndex = 2;

        public const int AnimationQuickHitTimeOffset = 300;

        public const int AnimationJackpotTimeOffset = 1500;
    }
}
