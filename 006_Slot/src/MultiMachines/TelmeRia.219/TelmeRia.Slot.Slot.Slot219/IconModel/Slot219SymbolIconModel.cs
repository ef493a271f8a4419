/*
 * Gives jackpot and mighty cash icons extra animation states when their icon wraps are built. An
 * index above 37 is folded back by subtracting 37 before it is looked up in the Slot178 constants,
 * so both index ranges share one table. Jackpot icons get an animated wrap even when the static
 * version is asked for.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using System.Linq;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot219.IconModel
{
    internal class Slot219SymbolIconModel : Slot178SymbolIconModel
    {
        public Slot219SymbolIconModel(
            ContainerNode iconsScene,
            ContainerNode soundsScene,
            IIconNameConvention nameConvention,
            IList<Symbol>? superSymbols,
            params string[] animationNames) : base(iconsScene, soundsScene, nameConvention, superSymbols, animationNames)
        {
        }

        protected override AbstractNode CreateStaticIconWrap(int index, AbstractNode staticIcon)
        {
            // For example, index 40 becomes 3 and index 37 stays 37, so the fold applies only from
            // 38 upward.
            var iconIndex = index > 37 ? index - 37 : index;
            if (Slot178Constants.JackpotIconIds.Contains(iconIndex))
            {
                // Calls the base animated wrap directly, skipping the override below. The static
                // jackpot icon therefore gets only its jackpot state.
                return base.CreateAnimatedIconWrap(index, staticIcon, new[] { Slot178Constants.JackpotIconStates[iconIndex] });
            }
            return base.CreateStaticIconWrap(index, staticIcon);
        }

        protected override AbstractNode CreateAnimatedIconWrap(int index, AbstractNode animatedIcon, string[] animationNames)
        {
            var iconIndex = index > 37 ? index - 37 : index;
            if (Slot178Constants.MightyCashIds.Contains(iconIndex))
            {
                if (Slot178Constants.JackpotIconIds.Contains(iconIndex))
                {
                    // A mighty cash icon that is also a jackpot icon uses the model's own
                    // _iconAnimations plus its jackpot state, and the animationNames passed in are
                    // ignored.
                    return base.CreateAnimatedIconWrap(index, animatedIcon, _iconAnimations.Concat(new[] { Slot178Constants.JackpotIconStates[iconIndex] }).ToArray());
                }
                return base.CreateAnimatedIconWrap(index, animatedIcon, _iconAnimations.ToArray());
            }
            // Icons that are not mighty cash keep the animation names they were given.
            return base.CreateAnimatedIconWrap(index, animatedIcon, animationNames);
        }
    }
}
