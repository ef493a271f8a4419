/*
 * Adapts a delegate to the in-game bonus processor factory interface. Each Create call passes the
 * start parameters to the delegate and returns what it builds, so whoever supplies the delegate
 * decides how processors are constructed.
 */
using System;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.InGameBonus
{
    
    internal class Slot280InGameBonusProcessorFactory : IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult>
    {

        private readonly Func<MinigameStartParams, IInGameBonusProcessor<IRectStackItemAnimationController, Slot190BonusResult>> _processorFactory;


        public Slot280InGameBonusProcessorFactory(Func<MinigameStartParams, IInGameBonusProcessor<IRectStackItemAnimationController, Slot190BonusResult>> processorFactory)
        {
            _processorFactory = processorFactory;
        }


        public IInGameBonusProcessor<IRectStackItemAnimationController, Slot190BonusResult> Create(MinigameStartParams startParams)
        {
            return _processorFactory(startParams);
        }

    }

}
