/*
 * Wild activator that always uses icon index 15, whatever index callers pass to Start or Stop. It
 * turns off increment and always applies the offset. A wild animation starts by posting a state
 * machine event named after the animation plus the icon index, for example "anim" with 15 posts
 * "anim_15".
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ControlNode = Monosyne.Scene.V3.ControlNode;
namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135WildActivator : AdvancedWildActivator
    {
        protected override bool IsNeedIncrement
        {
            get { return false; }
        }

        protected override bool IsNeedOffsetAllTime
        {
            get { return true; }
        }
        
        public Slot135WildActivator(ContainerNode[][] wilds, Vector2D symbolSize, ContainerNode animIconHolder, IEnumerable<IconDescr> wildIndexes, IReelAnimationNameConvention nameConvention) 
            : base(wilds, nameConvention, wildIndexes, symbolSize, animIconHolder)
        {
        }
        
        protected override void StartWildAnim(ControlNode wildObject, string animName, int iconIndex)
        {
            wildObject.PostStateMachineEvent(animName + "_" + iconIndex);
        }

        /// <summary>
        /// Any caller's index is replaced, for example Start(2, 1, 20, n) becomes base.Start(2, 1,
        /// 15, n).
        /// </summary>
        public override void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            base.Start(reelNum, iconPosition, 15, animationNum);
        }

        public override void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            base.Stop(reelNum, iconPosition, 15, animationNum);
        }
    }
}
