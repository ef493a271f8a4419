/*
 * Builds this slot's wild activator. It hands over the footer given at construction and the
 * ResponseWrapper taken from the load context. The base component handles the columns, wild
 * indexes, per-reel wild limit and wild reels.
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using ReelsEngine;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot111.Wild
{
    internal class Slot111WildActivatorComponent : CommonWildActivatorComponent
    {
        private readonly FooterComponent _footer;
        private ResponseWrapper _responseWrapper;

        public Slot111WildActivatorComponent(int slotColumns, 
            IEnumerable<IconDescr> wildIndexes, 
            int maxWildsPerReel, 
            List<int> wildReelsIndexes,
            FooterComponent footer,
            IDispatcher dispatcher) 
            : base(slotColumns, 
                wildIndexes, 
                dispatcher, 
                maxWildsPerReel, 
                wildReelsIndexes)
        {
            _footer = footer;
        }

        public override void Load(SlotCommon.LoadContext context)
        {
            base.Load(context);
            // Taken from the context here rather than in the constructor. CreateWildActivator
            // passes on whatever this field holds when it runs, so the activator only gets the
            // context's wrapper once Load has run.
            _responseWrapper = context.ResponseWrapper;
        }

        protected override IReelAnimationActivator CreateWildActivator(Core.BaseGame.GameEnvironment gameEnvironment, ContainerNode[][] wilds, ContainerNode animIconHolder, IReelAnimationNameConvention nameConvention = null)
        {
            // Symbol size comes from the environment's reel config; nameConvention may be null, as
            // its default allows.
            return new Slot111WildActivator(wilds, gameEnvironment.ReelConfig.SymbolSize, animIconHolder,
                _wildIndexes, nameConvention, _footer, _responseWrapper);
        }
    }
}
