/*
 * Shows the Slot166 progress map popup in response to three events and hands the show_map_btn
 * button to a helper that enables and disables it. Each handler builds a fresh popup through the
 * UI control factory, fills it from the event's current point and boosts, and shows it through the
 * popup controller. Display events only show the popup. Increment-step and show-win events also
 * run an animation while the popup is shown and then release the message. OnGameSceneLoaded must
 * run before Subscribe, because Subscribe uses the helper it creates.
 */
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using System;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.SlotCommon.Slot166;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    public class Slot166ProgressMapComponent :
        ListenerSlotComponent,
        IListener<Slot166DisplayEvent>,
        IListener<Slot166IncrementStepEvent>,
        IListener<Slot166ShowWinEvent>
    {
        private readonly SlotPopupController _popupController;

        private ButtonNode _openMapButton;
        private Slot166ProgressMapButtonHelper _helper;

        public Slot166ProgressMapComponent(SlotPopupController popupController)
        {
            _popupController = popupController;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            _openMapButton = scene.FindById<ButtonNode>("show_map_btn");
            _helper = new Slot166ProgressMapButtonHelper(MachineEnvironment, _openMapButton);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _helper.Subscribe();
        }

        public override void Unsubscribe()
        {
            _helper.Unsubscribe();
            base.Unsubscribe();
        }

        /// <summary>
        /// The handler is async void, so the aggregator gets control back at the first await, and
        /// only OperationCanceledException is caught here.
        /// </summary>
        public async void Handle(Slot166DisplayEvent message)
        {
            try
            {
                var popup = CreatePopup();
                popup.InitializeForDisplay(message.CurrentPoint, message.Boosts);

                await _popupController.ShowAsyncV3(popup);
            }
            catch (OperationCanceledException) { /* Expected when token cancels */ }
        }

        public async void Handle(Slot166IncrementStepEvent message)
        {
            try
            {
                var popup = CreatePopup();
                popup.InitializeForWin(message.CurrentPoint, message.Boosts);

                // The show task starts but is not awaited yet, so the progress increment animates
                // while the popup is showing; awaiting waitTask afterwards waits for the show call
                // to complete.
                var waitTask = _popupController.ShowAsyncV3(popup);
                await popup.IncrementProgressAsync(message);
                await waitTask;

                // Release and OnFinished run only after both tasks finish; a cancellation jumps
                // past both of them.
                message.Release();
                OnFinished(message);
            }
            catch (OperationCanceledException) { /* Expected when token cancels */ }
        }

        public async void Handle(Slot166ShowWinEvent message)
        {
            try
            {
                var popup = CreatePopup();
                popup.InitializeForDisplay(message.CurrentPoint, message.Boosts);

                var waitTask = _popupController.ShowAsyncV3(popup);
                await popup.AnimateWinAsync(message);
                await waitTask;

                message.Release();
            }
            catch (OperationCanceledException) { /* Expected when token cancels */ }
        }

        private Slot166ProgressMapPopup CreatePopup()
        {
            var configurationDto = new ScatterPopupConfigurationDto
            {
                ButtonNamePattern = "item_{0}",
            };

            var popup = MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot166ProgressMapPopup>();
            popup.PostInitialize(MachineEnvironment.CancellationTokenSource, configurationDto);

            return popup;
        }

        private void OnFinished(Slot166IncrementStepEvent message)
        {
            // Only a WildFinalStack step reports its WinAmount as a Win event; other featured
            // types send nothing.
            if (message.FeaturedType == FeaturedType.WildFinalStack)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(message.WinAmount));
            }
        }
    }
}
