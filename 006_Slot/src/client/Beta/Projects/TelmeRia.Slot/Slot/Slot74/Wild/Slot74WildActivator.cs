/*
 * Wild activator that ignores the cycle animation and reports when a wild animation stops. Start
 * and Stop return early for CycleAnimation and pass every other animation to the advanced base
 * activator. OnStoped only calls the callback with the reel number. The wild activator component
 * connects that callback to the sticky wild component, so a sticky princess is drawn on that reel.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Core.AnimationActivators;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot74.Wild
{
    internal class Slot74WildActivator : AdvancedWildActivator
    {
        private Action<int> _OnWildAnimationStoped;
        
        public Slot74WildActivator(ContainerNode[][] wilds,
            Vector2D symbolSize,
            ContainerNode animIconHolder,
            IEnumerable<IconDescr> wildIndexes,
            IReelAnimationNameConvention nameConvention,
            Action<int> OnWildAnimationStoped)
            : base(wilds, nameConvention, wildIndexes, symbolSize, animIconHolder)
        {
            _OnWildAnimationStoped = OnWildAnimationStoped;
        }
        
        public override void Start(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (animationNum == CycleAnimation)
            {
                return;
            }

            base.Start(reelNum, iconPosition, iconIndex, animationNum);
        }

        public override void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            if (animationNum == CycleAnimation)
            {
                return;
            }

            base.Stop(reelNum, iconPosition, iconIndex, animationNum);
        }

        /// <summary>
        /// Replaces the base handling; the callback given to the constructor must not be null,
        /// since it is called directly.
        /// </summary>
        protected override void OnStoped(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            _OnWildAnimationStoped.Invoke(reelNum);
        }
    }
}
