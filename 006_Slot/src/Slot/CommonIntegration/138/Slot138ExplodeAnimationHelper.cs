/*
 * Wraps an icon finder and a substitute-icons holder. GetIcons passes the holder's ActivatedIcons
 * to the finder and returns the reel positions it yields. IsExplodeAnimation reports whether that
 * list is non-empty. The fly-multiplier component and the footer component both take this helper,
 * so they query the same activated set.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using ReelsEngine.Entities.Extensions;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot138
{
    internal class Slot138ExplodeAnimationHelper
    {
        private readonly IIconsFinder _finder;
        private readonly ISubstituteIconsHolder _iconsHolder;

        public Slot138ExplodeAnimationHelper(
            IIconsFinder finder,
            ISubstituteIconsHolder iconsHolder)
        {
            _finder = finder;
            _iconsHolder = iconsHolder;
        }

        public bool IsExplodeAnimation()
        {
            // Calls GetIcons afresh on every call, so the answer follows the holder's current
            // activated icons and nothing is cached.
            return GetIcons().Any();
        }

        public IList<IconIndex> GetIcons()
        {
            return _finder.FindIcons(_iconsHolder.ActivatedIcons);
        }
    }
}
