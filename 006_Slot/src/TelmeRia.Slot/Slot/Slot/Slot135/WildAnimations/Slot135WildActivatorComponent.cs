/*
 * Wild activator component that passes its settings to the common base, by default two wilds per
 * reel and no reel index list. It overrides only the factory, so the activator created is a
 * Slot135WildActivator using the environment's symbol size and this component's wild indexes.
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135WildActivatorComponent : CommonWildActivatorComponent
    {
        
        public Slot135WildActivatorComponent(int slotColumns, IEnumerable<IconDescr> wildIndexes,
            IDispatcher dispatcher, int maxWildsPerReel = 2,
            List<int> wildReelsIndexes = null) : 
            base(slotColumns, wildIndexes, dispatcher, maxWildsPerReel, wildReelsIndexes)
        {
        }

        /// <summary>
        /// A null name convention, the default, is passed through unchanged to the activator.
        /// </summary>
        protected override IReelAnimationActivator CreateWildActivator(GameEnvironment gameEnvironment,
            ContainerNode[][] wilds, ContainerNode animIconHolder, IReelAnimationNameConvention nameConvention = null)
        {
            return new Slot135WildActivator(wilds, gameEnvironment.ReelConfig.SymbolSize, animIconHolder, _wildIndexes, nameConvention);
        }

    }
}
