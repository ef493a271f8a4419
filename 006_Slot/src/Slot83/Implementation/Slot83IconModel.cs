/*
 * Icon model that, after the default setup, registers six named actions on the cloning animation
 * icon. Each action is collected by name from the icon's first child and stored on the icon node
 * itself under that name. Only the static animation is wrapped in a repeating interval. The others
 * are stored as collected.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83IconModel : DefaultIconModel
    {
        public Slot83IconModel(ContainerNode icons, ContainerNode soundsScene, IIconNameConvention nameConvention, List<IconDescr> longIcons, params string[] animationNames) 
            : base(icons, soundsScene, nameConvention, longIcons, animationNames)
        {
            // The `as` cast yields null if entry CLONING_MAN_ANIMATION_INDEX is not a ControlNode,
            // and the next line then throws. The icon scene must therefore provide a ControlNode
            // with at least one child at that index.
            var cloningAnimNode = animIcons[Slot83Constants.CLONING_MAN_ANIMATION_INDEX] as ControlNode;
            var cloningAnim = cloningAnimNode.Children[0] as ControlNode;
            
            CollectAnimation(cloningAnim, cloningAnimNode, Slot83Constants.TWINK_PATTERN);
            CollectAnimation(cloningAnim, cloningAnimNode, Slot83Constants.DROP0_PATTERN);
            CollectAnimation(cloningAnim, cloningAnimNode, Slot83Constants.DROP1_PATTERN);
            CollectAnimation(cloningAnim, cloningAnimNode, "default");
            CollectAnimation(cloningAnim, cloningAnimNode, Slot83Constants.FINAL_ANIM_PATTERN);
            // Passing true makes this the only action stored wrapped in a RepeatInterval.
            CollectAnimation(cloningAnim, cloningAnimNode, Slot83Constants.STATIC_PATTERN, true);
        }
        
        private static void CollectAnimation(ControlNode icon, ControlNode animIcon, string animName, bool isCycled = false)
        {
            // Actions are gathered from the child node, but stored on the parent, so callers run
            // them through the parent's Actions collection by name.
            var anim = icon.CollectParallelAction(animName);
            if (isCycled)
            {
                animIcon.Actions.Add(animName, new Monosyne.Actions.Interval.RepeatInterval(anim, 0));
            }
            else
            {
                animIcon.Actions.Add(animName, anim);
            }
        }
    }
}
