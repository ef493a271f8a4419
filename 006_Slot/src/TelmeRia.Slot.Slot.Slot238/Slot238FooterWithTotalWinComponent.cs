/*
 * Footer that shows the average bet during the feature, computed as the response's average bet
 * times its line count. It falls back to the bet manager's total feature value when that product
 * is not positive or when End has just been handled. Handle(End) sets the flag, and the next
 * SetFooterBet call reads it and clears it, so it affects one footer update.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot223;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238FooterWithTotalWinComponent : Slot223FooterComponent
    {
        private bool _isFinishPopupShowed;
        public Slot238FooterWithTotalWinComponent(IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(stateMachine, eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public override void Handle(End message)
        {
            _isFinishPopupShowed = true;
            base.Handle(message);
        }

        protected override void SetFooterBet(SpinResponse response)
        {
            // For example, an average bet of 5 over 20 lines gives 100.
            var averageBet = response.GetAverageBet() * response.LinesCount;

            // A zero or negative average, or the flag set by Handle(End), selects
            // TotalFeatureValue instead.
            var bet = averageBet > 0 && !_isFinishPopupShowed ? averageBet : MachineEnvironment.BetManager.TotalFeatureValue;

            _footer.SetTotalBet((long)bet);
            // The flag is cleared here, so later responses use the average bet again.
            _isFinishPopupShowed = false;
        }
    }

}
