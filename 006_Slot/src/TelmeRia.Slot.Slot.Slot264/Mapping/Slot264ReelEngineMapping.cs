using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot264.StickyIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot264.Mapping
{
    /// <summary>
    /// One re-spins reel engine of slot 264: its index and engine, the holders its sticky and flying icons go to,
    /// and the icons that stick on it.
    /// </summary>
    internal class Slot264ReelEngineMapping
    {
        public Slot264ReelEngineMapping(int engineIndex, ReelEngine reelEngine, ContainerNode stickyHolder,
            ContainerNode flyHolder, IReadOnlyList<Slot264StickedIcon> iconsToStick)
        {
            EngineIndex = engineIndex;
            ReelEngine = reelEngine;
            StickyHolder = stickyHolder;
            FlyHolder = flyHolder;
            IconsToStick = iconsToStick;
        }

        public int EngineIndex { get; }

        public ReelEngine ReelEngine { get; }

        public ContainerNode StickyHolder { get; }

        public ContainerNode FlyHolder { get; }

        public IReadOnlyList<Slot264StickedIcon> IconsToStick { get; }
    }
}
