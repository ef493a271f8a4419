/*
 * Extends the Slot221 feature-bet component in two ways. It shows the bet-selection popup once, on
 * the first init-to-idle transition of the game state machine. It also enables or disables the
 * feature-bet indicator whenever a FeatureBetEvents.Enable message arrives.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using JetBrains.Annotations;
using Monosyne.Events;
using Monosyne.Scene;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot262.FeatureBet
{
    internal class Slot262FeatureBetComponent : Slot221FeatureBetComponent, IListener<FeatureBetEvents.Enable>
    {
        /// <summary>
        /// Overrides the holder name that the base class reads.
        /// </summary>
        protected override string AnimIconsHolderName => "anim_icons_holder_0";

        public Slot262FeatureBetComponent(
            IConditionProvider conditionProvider,
            SlotPopupController popupController,
            ISlotUiControlFactory uiControlFactory,
            ISlotSceneProvider sceneProvider,
            IStageHolder stageHolder,
            [NotNull] Shared.Popups.IMachineOpenPopupManager openPopupManager)
            : base(conditionProvider, popupController, uiControlFactory, sceneProvider, stageHolder, openPopupManager)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            GameStateMachine.InitToIdle.Triggered += ToIdleOnTriggered;
        }

        /// <summary>
        /// As an event handler it is async void, so the trigger does not wait for the popup to
        /// finish.
        /// </summary>
        private async void ToIdleOnTriggered(Event @event)
        {
            // Unsubscribing before the await makes this one-shot: later init-to-idle transitions
            // do not reopen the popup.
            GameStateMachine.InitToIdle.Triggered -= ToIdleOnTriggered;
            await ShowBetSelectionPopup();
        }

        /// <summary>
        /// The indicator follows the IsEnabled flag in the message.
        /// </summary>
        public void Handle(FeatureBetEvents.Enable e)
        {
            if (e.IsEnabled)
            {
                EnableIndicator();
            }
            else
            {
                DisableIndicator();
            }
        }
    }
}
