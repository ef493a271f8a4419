/*
 * Changes how the footer reacts to reel Stop and Decelerate events while an engine switch is
 * pending, and otherwise hands both events to the base footer component.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot118.Footer;
using Monosyne.Core.Events;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118FooterComponent : Footer.Slot118FooterComponent
    {
        public Slot118FooterComponent(IGameStateMachine<SpinResponse> stateMachine, Slot118GameZoneManager gameZoneManager, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, Slots.Common.FeatureChecker.IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(stateMachine, gameZoneManager, eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public override void Handle(Stop message)
        {
            // When the engine is about to switch, the footer goes to a busy-spin state and the
            // base Stop handling is skipped.
            if (_gameZoneManager.WillEngineBeSwitched)
            {
                _footer.ToBusySpin();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(Decelerate message)
        {
            // Only when an additional engine is running and a switch is pending does the footer go
            // to busy-stop instead of the base handling. A pending switch while the main engine
            // runs still takes the base path.
            if (_gameZoneManager.IsAdditionalEngineActive && _gameZoneManager.WillEngineBeSwitched)
            {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }
    }
}
