using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.SlotCommon.IconEnumerator
{
    /// <summary>
    /// The icon enumerator component whose reels pass through modifiers before the enumerator gets them: the first
    /// modifier changes the initial reels (those shown when the slot opens), the second the spinning reels.
    /// The start game response's reels themselves are left as they are (the modifiers work on copies).
    /// </summary>
    public class ModifiableIconEnumeratorComponent : IconEnumeratorComponent
    {
        private readonly IViewReelsModifier _initialReelsModifier;
        private readonly IViewReelsModifier _spinedReelsModifier;

        public ModifiableIconEnumeratorComponent(IViewReelsModifier initialReelsModifier, IViewReelsModifier spinedReelsModifier)
        {
            _initialReelsModifier = initialReelsModifier;
            _spinedReelsModifier = spinedReelsModifier;
        }

        protected override List<List<int>> GetInitialReels => Modify(base.GetInitialReels, _initialReelsModifier);

        protected override List<List<int>> GetSpinedReels => Modify(base.GetSpinedReels, _spinedReelsModifier);

        private static List<List<int>> Modify(List<List<int>> reels, IViewReelsModifier modifier)
        {
            if (reels == null)
            {
                return null;
            }

            var copy = reels.Select(reel => reel == null ? null : new List<int>(reel)).ToList();
            copy.ApplyModifier(modifier);
            return copy;
        }
    }
}
