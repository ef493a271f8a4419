/*
 * Plain holders for a fallen-icons sequence. The whole model is an ordered list of iterations, and
 * each iteration pairs the fallen-icons data with its lock-it-link model and the win multiplier
 * applied to its removed icons.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Slot.Slot.Slot245.LockItLink;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsModel
    {
        /// <summary>
        /// Processed in list order.
        /// </summary>
        public IList<Slot245FallenIconsItemModel> Iterations { get; }
            
        public Slot245FallenIconsModel(IList<Slot245FallenIconsItemModel> iterations)
        {
            Iterations = iterations;
        }
    }
    
    public class Slot245FallenIconsItemModel
    {
        public FallenIconsItemModel FallenIcons { get; }
        public Slot245LockItLinkModel LockItLink { get; }
        public int WinMultiplier { get; }

        public Slot245FallenIconsItemModel(
            FallenIconsItemModel fallenIcons, 
            Slot245LockItLinkModel lockItLink, 
            int winMultiplier)
        {
            FallenIcons = fallenIcons;
            LockItLink = lockItLink;
            WinMultiplier = winMultiplier;
        }
    }
}
