using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot159.Animation
{
    /// <summary>
    /// Slot159's anticipators: its one reel has no anticipator nodes, its long icon plays its own anticipation when it lands
    /// (LandedIconComponent, Slot159LandingAnimator); each anticipation icon gets an activator that holds none.
    /// </summary>
    internal class Slot159AnticipatorActivatorComponent : AnticipatorsActivatorComponent
    {
        protected override IList<IReelAnimationActivator> CreateAnticipatorActivator()
        {
            return _anticipationIcons
                .Select(icon => (IReelAnimationActivator)new CompositeReelAnimationActivator(new List<IReelAnimationActivator>()))
                .ToList();
        }
    }
}
