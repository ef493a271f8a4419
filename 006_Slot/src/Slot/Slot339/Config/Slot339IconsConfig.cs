/*
 * Plain settings holder for slot 339's icons. Every list and dictionary starts out empty, so an
 * entry left unset reads as empty rather than null. Every single id starts at 0, and so do both
 * delays. Slot339IconEnumeratorComponent fills its regular engines with random RegularIconIds and
 * every other engine with EmptyIconId.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// Icon ids of slot 339, read from the "icons" part of the slot's custom config.
    /// </summary>
    public class Slot339IconsConfig
    {
        /// <summary>
        /// The icon the enumerator puts on every engine that is not listed in the common config's
        /// RegularEngineIndexes.
        /// </summary>
        public int EmptyIconId { get; set; }
        public int SnowBackgroundIconId { get; set; }

        /// <summary>
        /// The enumerator picks a random element from this list for the regular engines, so those
        /// engines need at least one id here.
        /// </summary>
        public IList<int> RegularIconIds { get; set; } = new List<int>();
        public IList<int> LandingIconsIds { get; set; } = new List<int>();
        public IList<int> FreeSpinsScatterIconIds { get; set; } = new List<int>();
        public IList<int> FreeSpinGiantIconIds { get; set; } = new List<int>();
        public IList<int> GiantFreeSpinRetrigger { get; set; } = new List<int>();

        public IList<int> CashIconIds { get; set; } = new List<int>();
        public IList<int> GiantCashIconIds { get; set; } = new List<int>();

        public IList<int> StickyIconIds { get; set; } = new List<int>();
        public IList<int> BagIcons { get; set; } = new List<int>();
        public int SilverBagIconId { get; set; }
        public int GoldenBagIconId { get; set; }
        public int PlusOneSilverBagIconId { get; set; }
        public int PlusOneGoldenBagIconId { get; set; }
        public float StickyIconRevealDelay { get; set; }

        public int PlusOneIconId { get; set; }
        public IList<int> PlusOneIcons { get; set; } = new List<int>();
        /// <summary>
        /// Icon id to icon id pairs. When a key is missing, nothing is there by default, because
        /// the dictionary starts empty.
        /// </summary>
        public IDictionary<int, int> IconPlusOneMapping { get; set; } = new Dictionary<int, int>();
        public float PlusOneIconRevealDelay { get; set; }

        /// <summary>The sticky icon resource ("slot/stickyicons/{type}.object") of each sticky icon id.</summary>
        public IDictionary<int, string> IconIdTypeMapping { get; set; } = new Dictionary<int, string>();
    }
}
