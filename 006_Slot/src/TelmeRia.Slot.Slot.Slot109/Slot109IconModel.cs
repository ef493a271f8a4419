/*
 * Builds the animated wrapper for each super symbol with three named actions: the default parallel
 * action collected from the icon, plus "repeated" and "nudging" entries that each wrap a collected
 * action in RepeatInterval with a count of 0.
 */
using System.Collections.Generic;
using TelmeRia.Core.Icons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109IconModel : SymbolIconModel
    {
        public Slot109IconModel(ContainerNode iconsScene, ContainerNode soundsScene,
            IIconNameConvention nameConvention, IList<Symbol> superSymbols, params string[] animationNames)
            : base(iconsScene, soundsScene, nameConvention, superSymbols, animationNames)
        {
        }

        protected override AbstractNode CreateAnimatedSymbolWrap(Symbol symbol, AbstractNode animatedIcon,
            string[] animationNames)
        {
            // The empty string names the icon's default action set.
            var reelActions = new List<string> { string.Empty, "nudging" };
            var result = WrapIcon(animatedIcon);
            foreach (var action in reelActions)
            {
                AbstractIntervalAction animations = result.CollectParallelAction(action);
                if (action == string.Empty)
                {
                    result.Actions.Add(string.Empty, animations);
                    // "repeated" wraps the very same action instance that is stored under the
                    // default name.
                    result.Actions.Add("repeated", new RepeatInterval(animations, 0));
                }
                else
                {
                    result.Actions.Add(action, new RepeatInterval(animations, 0));
                }
            }

            return result;
        }
    }
}
