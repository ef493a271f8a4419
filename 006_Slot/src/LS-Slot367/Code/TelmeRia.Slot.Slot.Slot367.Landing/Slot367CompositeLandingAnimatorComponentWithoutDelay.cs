/*
 * Builds the base composite of landing animators and then removes its first inner component. When
 * the inner list is null or empty, nothing is removed.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot367.Landing
{
    public class Slot367CompositeLandingAnimatorComponentWithoutDelay : CompositeLandingAnimatorComponent
    {
        public Slot367CompositeLandingAnimatorComponentWithoutDelay(IList<ILandingAnimator> landingAnimators) : base(
            landingAnimators)
        {
            if (!InnerComponents.IsNullOrEmpty())
            {
                InnerComponents.RemoveAt(0);
            }
        }
    }
}
