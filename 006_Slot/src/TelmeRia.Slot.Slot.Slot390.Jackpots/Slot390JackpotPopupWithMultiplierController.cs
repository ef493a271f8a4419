/*
 * Jackpot popup controller that adds a multiplier caption before showing the popup. If the DTO
 * multiplier is above one and the popup is a Slot385JackpotPopup, the text holder is enabled and
 * set to "X" plus the multiplier. The popup is then shown, held until it reports idle or its close
 * button is pressed, and hidden.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Slot.Slot.Slot385.Jackpot;
using ZALVETIA.Common.UserInterface.Popups;
using Core.Utils;
using Slots.Common.Utils;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Jackpots
{
    public class Slot390JackpotPopupWithMultiplierController : Slot385JackpotController
    {
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                // A multiplier of 1 or less shows no caption; a multiplier of 3 shows "X3".
                if (PopupDto.Multiplier > 1)
                {
                    if (Popup is Slot385JackpotPopup jackpotV3Popup)
                    {
                        jackpotV3Popup.EnableTextHolder(true);
                        jackpotV3Popup.SetCustomText("X" + PopupDto.Multiplier.ToString());
                    }
                }

                await Popup.ShowAsync(token);

                // Whichever finishes first, the idle wait or a close-button press, ends the wait
                // and leads straight to hiding.
                await Task.WhenAny(Popup.IdleAsync(token),
                    TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e,
                        token));
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                
            }
            finally
            {
                // Close runs on every exit path: after normal completion, after cancellation, or
                // when an exception propagates.
                Popup.Close();
            }
        }

        public Slot390JackpotPopupWithMultiplierController(IStageHolder stageHolder, IJackpotPopupFactoryAggregator popupFactory, 
            IJackpotPopupTypeMapping jackpotPopupTypeMapping, JackpotPopupDto popupDto) : base(stageHolder, popupFactory, jackpotPopupTypeMapping, popupDto)
        {
        }
    }
}
