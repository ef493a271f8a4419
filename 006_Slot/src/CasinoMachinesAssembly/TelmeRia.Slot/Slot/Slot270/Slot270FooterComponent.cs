/*
 * Two slot 270 footer variants built on the game-state-machine footer. The generic one adds
 * average bet handling. After the base handles a recovery message, it always reapplies the average
 * bet for the current free-spin mode id. After a bet change, it does so only while the free-spins
 * condition holds and the free-spins-end condition does not. The non-generic one takes no
 * corrector and adds nothing to its base.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot270
{
    internal class Slot270FooterComponent<T> : FooterWithGameStateMachine<T> 
        where T : FooterWithTotalWinWithoutLines
    {
        private readonly IAverageBetCorrector _averageBetCorrector;
        
        private readonly IConditionProvider _conditionProvider;
        
        public Slot270FooterComponent(
            IAverageBetCorrector averageBetCorrector, 
            IConditionProvider conditionProvider, 
            IEventAggregator eventAggregator, 
            IUiControlFactory controlFactory, 
            IFaceliftFeatureChecker faceliftFeatureChecker, 
            IGameSession gameSession, 
            IFeaturesChecker featuresChecker, 
            ISkinableUnitKeeper skinableUnitKeeper, 
            IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _averageBetCorrector = averageBetCorrector;
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The base runs first, so the average bet is the last total bet this handler writes. When
        /// recovering into a mode id outside both free-spin lists, the corrector leaves the footer
        /// as the base set it.
        /// </summary>
        override public void Handle(Recovery message)
        {
            base.Handle(message);
            _averageBetCorrector.SetAverageBetFromCurrentModeId();
        }

        /// <summary>
        /// Outside free spins, or on the final free spin, the total bet is left as the base
        /// handling set it. During free spins the average bet replaces it.
        /// </summary>
        public override void Handle(BetChanged message)
        {
            base.Handle(message);
            if(IsInFreeSpins && !IsInFreeSpinsEnd)
            {
                _averageBetCorrector.SetAverageBetFromCurrentModeId();
            }
        }

        /// <summary>
        /// Both properties fetch the condition by name and evaluate it on each access, so they
        /// reflect the response current at that moment.
        /// </summary>
        private bool IsInFreeSpins => _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();

        private bool IsInFreeSpinsEnd => _conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").IsSatisfied();
    }

    /// <summary>
    /// Variant without average bet correction, for setups where the footer needs no free-spin bet
    /// adjustment.
    /// </summary>
    internal class Slot270FooterComponent : FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>
    {
        public Slot270FooterComponent(
            IEventAggregator eventAggregator, 
            IUiControlFactory controlFactory, 
            IFaceliftFeatureChecker faceliftFeatureChecker, 
            IGameSession gameSession, 
            IFeaturesChecker featuresChecker, 
            ISkinableUnitKeeper skinableUnitKeeper, 
            IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }
    }
}
