/*
 * Footer component that follows re-spin mode: Slot94 Start and End messages turn the footer's
 * re-spin mode on and off. A stop-auto-spin press during re-spins ends the running
 * regular-spin-to-idle transition and switches auto-spin off. CreateFooter supplies the
 * Slot94Footer, built through PostConstructionFactory together with the footer scene.
 */
using System;
using ApiCommunication.GameLogic;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Events;
using Monosyne.Actions;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94FooterComponent : FooterWithGameStateMachine, IListener<Slot94ReSpinsEvents.Start>,
                                                              IListener<Slot94ReSpinsEvents.End>,
                                                              IListener<FooterEvents.StopAutoSpinPressed>
    {
        public Slot94FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // IsAutoSpinsEnabled is read once here, at creation, and handed to the new footer with
            // the shared services.
            return PostConstructionFactory
                    .Create(() => new Slot94Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
        }

        public void Handle(Slot94ReSpinsEvents.Start message)
        {
            _footer.SetReSpinMode(true);
        }
        public void Handle(Slot94ReSpinsEvents.End message)
        {
            _footer.SetReSpinMode(false);
        }

        /// <summary>
        /// Ignored outside re-spins. The transition action is ended only when one exists and is
        /// still running, so an absent or finished action is left alone, and auto-spin is turned
        /// off either way.
        /// </summary>
        public void Handle(FooterEvents.StopAutoSpinPressed message)
        {
            if (_footer.IsReSpins)
            {
                if (GameStateMachine.RegularSpinToIdle.TransitionAction != null &&
                    !GameStateMachine.RegularSpinToIdle.TransitionAction.IsDone)
                {
                    GameStateMachine.RegularSpinToIdle.TransitionAction.End();
                }
                _footer.SetAutoSpinMode(false);
            }
        }
    }
}
