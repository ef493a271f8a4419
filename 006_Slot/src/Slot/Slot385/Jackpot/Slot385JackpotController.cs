/*
 * Runs this slot's jackpot popup from show to close, adding a multiplier caption when the win is
 * multiplied. After showing, it waits until the popup goes idle or its close button is pressed,
 * then hides it. Cancellation is swallowed, and the popup is closed in every case.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot385.Jackpot
{
    public class Slot385JackpotController : JackpotPopupControllerBase
    {
        private Slot385JackpotPopup _jackpotPopup;

        public Slot385JackpotController(IStageHolder stageHolder, IJackpotPopupFactoryAggregator popupFactory, IJackpotPopupTypeMapping jackpotPopupTypeMapping, JackpotPopupDto popupDto)
            : base(stageHolder, popupFactory, jackpotPopupTypeMapping, popupDto)
        {
        }

        protected override async Task OnInitializeAsync()
        {
            await base.OnInitializeAsync();

            // The cast throws if the base popup is not a Slot385JackpotPopup, so this controller
            // must be paired with a factory that creates that type.
            _jackpotPopup = (Slot385JackpotPopup)Popup;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                // A multiplier of 1 or less shows no caption; for example, a multiplier of 3 shows
                // the holder with the text "x3".
                if (PopupDto.Multiplier > 1)
                {
                    _jackpotPopup.EnableTextHolder(true);
                    _jackpotPopup.SetCustomText($"x{PopupDto.Multiplier}");
                }
                await _jackpotPopup.ShowAsync(token);
                // Whichever finishes first, idling or a close-button press, ends the wait; the
                // event subscription is passed as add and remove delegates so it can be detached.
                await Task.WhenAny(Popup.IdleAsync(token), TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e, token));
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // This runs even after cancellation, so the popup never stays open.
                Popup.Close();
            }
        }

        protected override async Task CloseButtonPressedAsync(CancellationToken token)
        {
            // This returns early when no popup exists yet, because the steps below dereference it.
            if(Popup is null)
                return;
            
            try
            {
                // The multiplier holder is hidden before the popup itself so the caption does not
                // stay visible during the hide.
                _jackpotPopup.EnableTextHolder(false);
                await _jackpotPopup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                _jackpotPopup.Close();
            }
        }
    }
}
