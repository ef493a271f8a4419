/*
 * Folds visibility and availability into one disabled flag on a scene button that is found by name
 * on first use. Show and Hide attach and detach the click handler, and _isShown makes repeated
 * calls do nothing. SetAvailability can be called in any state. A click opens the purchase popup
 * with the current stage's token and ignores further clicks until the popup task ends.
 */
using System;
using System.Threading;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    /// <summary>
    /// The buy bonus button of the slot scene: while shown and available, a click opens the purchase popup.
    /// </summary>
    public class BuyBonusButtonController : IDisposable
    {
        private readonly Lazy<AbstractButtonNode> _button;
        private readonly IBuyBonusPurchasePopupShowController _purchasePopupShowController;
        private readonly IStageHolder _stageHolder;

        private bool _isShown;
        private bool _isAvailable = true;
        private bool _isPopupOpened;

        public BuyBonusButtonController(string buttonName, ISlotSceneProvider slotSceneProvider,
            IBuyBonusPurchasePopupShowController purchasePopupShowController, IStageHolder stageHolder)
        {
            _purchasePopupShowController = purchasePopupShowController;
            _stageHolder = stageHolder;
            // The lazy lookup delays the scene search until a method first reads the button, so
            // the scene need not exist when the controller is built.
            _button = new Lazy<AbstractButtonNode>(
                () => slotSceneProvider.SlotScene.FindById<AbstractButtonNode>(buttonName));
        }

        public bool IsAvailable => _isAvailable;

        public void Show()
        {
            if (_isShown)
                return;

            _isShown = true;
            _button.Value.Clicked += OnButtonClicked;
            UpdateButton();
        }

        public void Hide()
        {
            if (!_isShown)
                return;

            _isShown = false;
            _button.Value.Clicked -= OnButtonClicked;
            UpdateButton();
        }

        public void SetAvailability(bool isAvailable)
        {
            _isAvailable = isAvailable;
            UpdateButton();
        }

        private void UpdateButton()
        {
            // The button is enabled only when it is both shown and available; shown but
            // unavailable gives Disabled true.
            if (_button.Value != null)
                _button.Value.Disabled = !(_isShown && _isAvailable);
        }

        private async void OnButtonClicked()
        {
            if (!_isShown || !_isAvailable || _isPopupOpened)
                return;

            // Set before the await and reset in finally, so clicks made while the popup is open
            // are ignored, and clicking works again after completion or cancellation.
            _isPopupOpened = true;
            try
            {
                var token = _stageHolder.CurrentStage?.StageCancellationToken ?? CancellationToken.None;
                await _purchasePopupShowController.ShowAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _isPopupOpened = false;
            }
        }

        public void Dispose()
        {
            // Checking IsValueCreated avoids forcing the scene lookup just to dispose.
            if (_isShown && _button.IsValueCreated && _button.Value != null)
                _button.Value.Clicked -= OnButtonClicked;
            _isShown = false;
        }
    }
}
