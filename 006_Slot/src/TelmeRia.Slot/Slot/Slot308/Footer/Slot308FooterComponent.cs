/*
 * Adjusts the shared footer for this slot. Free spins mode is taken from the current response
 * having free spins. Average bet is on when progress value ProgressId equals ProgressMax; with the
 * defaults, that is progress 4 reaching 15. The request hook does nothing. A free spins Started
 * event sets the footer bet from the current response, and Ended sets the footer to 0 after the
 * base handling.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Slots.Common.Scene.Resources;
using TelmeRia.Core.EventArgs.FreeSpins;
using Slots.Common.Screen;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot205.Footer;
using TelmeRia.Slot.Slot.Slot308.Config;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot308.Footer
{
    class Slot308FooterComponent : Slot205FooterComponent
    {
        private readonly Slot308ProgressionConfig _config;
        
        protected override bool IsFreeSpins => _response.Current.FreeSpins.Count > 0;
        
        public Slot308FooterComponent(
            IEventAggregator eventAggregator, 
            IUiControlFactory controlFactory, 
            IResponseProvider<SpinResponse> response, 
            IGameStateMachine<SpinResponse> stm, 
            IFaceliftFeatureChecker facelift,
            Slot308ProgressionConfig config,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, stm, response, facelift, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _config = config;
        }

        /// <summary>
        /// Only an exact match counts; a value above ProgressMax means the slot is not on average
        /// bet.
        /// </summary>
        protected override bool IsOnAverageBet()
        {
            var progressValue = _response.Current.GetProgressValue(_config.ProgressId);
            return progressValue == _config.ProgressMax;
        }

        /// <summary>
        /// Left empty, so nothing runs here when a request is made.
        /// </summary>
        protected override void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
        }

        public override void Handle(Started message)
        {
            base.Handle(message);
            SetFooterBet(_response.Current);
        }

        public override void Handle(Ended message)
        {
            base.Handle(message);
            UpdateFooter(0);
        }
    }
}
