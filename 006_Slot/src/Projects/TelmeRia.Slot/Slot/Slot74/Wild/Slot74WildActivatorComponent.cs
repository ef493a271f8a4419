/*
 * Wild activator component that creates Slot74WildActivator instances in place of the base
 * activator. The activator it creates gets the sticky wild component's per-reel
 * CreateStickyWildAction as its callback. So each time a wild animation stops on a reel, a sticky
 * princess entity is drawn on that reel. The rest of the setup, including the default of two wilds
 * per reel, is left to the base class.
 */
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using Slots.Common;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot74.Wild
{
    internal class Slot74WildActivatorComponent : CommonWildActivatorComponent
    {
        private Slot74StickyWildComponent _stickyWildComponent;
        public Slot74WildActivatorComponent(int slotColumns, IEnumerable<IconDescr> wildIndexes, Slot74StickyWildComponent stickyWildComponent,
            IDispatcher dispatcher, int maxWildsPerReel = 2,
            List<int> wildReelsIndexes = null)
            : base(slotColumns, wildIndexes, dispatcher, maxWildsPerReel, wildReelsIndexes)
        {
            _stickyWildComponent = stickyWildComponent;
        }

        protected override IReelAnimationActivator CreateWildActivator(GameEnvironment gameEnvironment,
            ContainerNode[][] wilds, ContainerNode animIconHolder,
            IReelAnimationNameConvention nameConvention = null)
        {
            return new Slot74WildActivator(wilds, gameEnvironment.ReelConfig.SymbolSize, animIconHolder,
                _wildIndexes, nameConvention, _stickyWildComponent.CreateStickyWildAction);
        }
    }
}
