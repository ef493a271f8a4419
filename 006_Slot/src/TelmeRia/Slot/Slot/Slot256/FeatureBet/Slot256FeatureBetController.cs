/*
 * Feature bet controller that runs the selection popup and broadcasts the choice. It fills the
 * popup with the bet values, waits for the first selection, closes the popup and sends
 * FeatureBetEvents.Enable with the chosen flag. The indicator is built from scene nodes on first
 * access and starts with the manager's current bet id and total feature value.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot256.FeatureBet
{
    internal class Slot256FeatureBetController : IFeatureBetController
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly SlotPopupController _popupController;
        /// <summary>
        /// Lazy, so the scene lookup in CreateIndicator runs on first access to Indicator or
        /// EnableIndicatorEvents.
        /// </summary>
        private readonly Lazy<Slot256FeatureBetIndicator> _indicator;
        private readonly FeatureBetFeatureManager _betManager;
        private readonly IEventAggregator _eventAggregator;

        public IFeatureBetIndicator Indicator => _indicator.Value;

        public Slot256FeatureBetController(ISlotUiControlFactory controlFactory,
            ISlotSceneProvider sceneProvider,
            SlotPopupController popupController,
            FeatureBetFeatureManager betManager,
            IEventAggregator eventAggregator)
        {
            _controlFactory = controlFactory;
            _sceneProvider = sceneProvider;
            _popupController = popupController;
            _betManager = betManager;
            _eventAggregator = eventAggregator;
            _indicator = new Lazy<Slot256FeatureBetIndicator>(CreateIndicator);
        }

        public void EnableIndicatorEvents(bool value)
        {
            _indicator.Value.EnableIndicatorEvents(value);
        }

        public async Task ShowSelectionPopupAsync(CancellationToken token)
        {
            var value = await ShowSelectionPopupInternalAsync(token);

            // Sent only after the popup has closed with a choice. If cancellation throws, no
            // message is sent.
            _eventAggregator.SendMessage(new FeatureBetEvents.Enable(value), null);
        }

        private async Task<bool> ShowSelectionPopupInternalAsync(CancellationToken token)
        {
            var popup = await _controlFactory.CreateAndInitializeAsync<Slot256FeatureBetPopup>(token);
            token.ThrowIfCancellationRequested();
            // The popup needs at least two values: index 0 for the disabled choice and index 1 for
            // the enabled one.
            popup.SetFeatureBetValues(_betManager.FeatureBetValues.Select(i => i.BetValue).ToList());
            // The show call is not awaited. The method waits for the Selected event instead.
            _popupController.ShowAsyncV3(popup);
            try
            {
                // Subscribes to Selected, completes with the first bool raised, then unsubscribes.
                // The token ends the wait.
                var enableFeatureBet = await TaskHelpers.FromEvent<bool>(e => popup.Selected += e,
                    e => popup.Selected -= e,
                    token);
                token.ThrowIfCancellationRequested();

                return enableFeatureBet;
            }
            finally
            {
                // Runs both after a selection and on cancellation, so the popup never stays open.
                popup.Close();
            }
        }

        private Slot256FeatureBetIndicator CreateIndicator()
        {
            // Both ids must exist in the slot scene. The button node is looked up inside the
            // indicator node.
            var betIndicator = _sceneProvider.SlotScene.FindById<ControlNode>("feature_bet_indicator");
            var itemNode = betIndicator.FindById<AbstractButtonNode>("fb_btn");
            var indicator = new Slot256FeatureBetIndicator(betIndicator, itemNode);
            indicator.UpdateView(_betManager.BetId, _betManager.TotalFeatureValue);

            return indicator;
        }
    }
}
