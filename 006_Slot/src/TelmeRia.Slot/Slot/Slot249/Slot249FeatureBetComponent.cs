/*
 * Builds the indicator without a text node and opens the feature bet popup either when the
 * indicator is pressed or when the start event arrives. ShowBetSelectionPopupAsync lets only one
 * popup open at a time, fills it with bet values and waits for the modal to close. A selection
 * writes the chosen id into the bet manager and announces it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot249.FeatureBet;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot249
{
    /// <summary>
    /// The feature bet of slot 249: its indicator (Slot249FeatureBetIndicator, no value text) and the feature bet
    /// selection popup (Slot221's popup, the family's), which opens when the slot starts on regular spins
    /// (Slot249StartFeatureBetPopupEvent) and when the indicator is pressed; the chosen feature bet becomes the bet
    /// manager's, as Slot221FeatureBetPopupController sets it.
    /// </summary>
    internal class Slot249FeatureBetComponent : FeatureBetComponent<Slot249FeatureBetIndicator>,
        IListener<Slot249StartFeatureBetPopupEvent>
    {
        private readonly ISlotUiControlFactory _factory;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IStageHolder _stageHolder;

        private Slot221FeatureBetPopup _popup;
        /// <summary>
        /// True while a popup is being created or shown, so a second request during that time
        /// returns at once.
        /// </summary>
        private bool _isPopupOpened;

        public Slot249FeatureBetComponent(IConditionProvider conditionProvider, ISlotUiControlFactory factory,
            ISlotSceneProvider sceneProvider, IStageHolder stageHolder) : base(conditionProvider)
        {
            _factory = factory;
            _sceneProvider = sceneProvider;
            _stageHolder = stageHolder;
        }

        protected override Slot249FeatureBetIndicator CreateFeatureBetIndicator()
        {
            var indicatorNode = _sceneProvider.SlotScene.FindById<AbstractNode>("feature_bet_indicator");
            var buttonNode = indicatorNode.FindById<AbstractButtonNode>("fb_btn");
            return new Slot249FeatureBetIndicator(indicatorNode, buttonNode);
        }

        protected override void OnIndicatorPressed()
        {
            // The returned task is not awaited, so the press returns immediately while the popup
            // opens.
            ShowBetSelectionPopupAsync();
        }

        public void Handle(Slot249StartFeatureBetPopupEvent message)
        {
            ShowBetSelectionPopupAsync();
        }

        private async Task ShowBetSelectionPopupAsync()
        {
            if (_isPopupOpened)
                return;

            _isPopupOpened = true;
            try
            {
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _factory.CreateAndInitializeAsync<Slot221FeatureBetPopup>(token);
                // Values are ordered by how many reels each feature bet uses and scaled by the bet
                // manager's feature value; for example, a BetValue of 3 with a FeatureValue of 50
                // gives 150.
                var betValues = BetManager.FeatureBetValues
                    .OrderBy(i => i.Reels.Count)
                    .Select(i => (long)i.BetValue * BetManager.FeatureValue)
                    .ToList();
                _popup.SetFeatureBetValues(betValues);
                _popup.Selected += OnFeatureSelected;
                // Waits until the modal closes or the stage is cancelled; a selection can arrive
                // at any point while it is shown.
                await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // The handler is detached however the popup ends, so a later popup does not
                // trigger a second selection.
                if (_popup != null)
                    _popup.Selected -= OnFeatureSelected;
                // Reset in finally so that every exit path allows the next request to open a
                // popup.
                _isPopupOpened = false;
            }
        }

        private void OnFeatureSelected(int id)
        {
            // Sets the bet manager's feature bet id to the chosen id, then sends
            // BetFeatureSelected without waiting for it.
            BetManager.FeatureBetId = id;
            MachineEnvironment.EventAggregator.SendMessageAsync<Slot221Events.BetFeatureSelected>();
        }
    }
}
