/*
 * Plays a won jackpot. When the data provider reports no win, the method returns before touching
 * the footer, the sound or the icons. Otherwise the footer goes to its busy stop state, the
 * jackpot sound plays and the icon animations start. Then the popup is shown and hidden in turn,
 * and the panel resets for the jackpot's id. Cancellation is swallowed, and the icon animations
 * are stopped on every path once started.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    /// <summary>
    /// Plays a won jackpot (Stop -> Jackpot): the jackpot icons animate, the jackpot's popup shows the win until the
    /// player closes it, and the jackpot's panel value starts again.
    /// </summary>
    internal class Slot275JackpotController : ISlot275JackpotController
    {
        private readonly ISlot275JackpotDataProvider _dataProvider;
        private readonly ISlot275JackpotPanelController _panelController;
        private readonly ISlot275JackpotIconsController _iconsController;
        private readonly ISlot275JackpotPopupController _popupController;
        private readonly ISlot275JackpotSoundsController _soundsController;
        private readonly ISpinStopFooter _footer;

        public Slot275JackpotController(ISlot275JackpotDataProvider dataProvider, ISlot275JackpotPanelController panelController,
            ISlot275JackpotIconsController iconsController, ISlot275JackpotPopupController popupController,
            ISlot275JackpotSoundsController soundsController, ISpinStopFooter footer)
        {
            _dataProvider = dataProvider;
            _panelController = panelController;
            _iconsController = iconsController;
            _popupController = popupController;
            _soundsController = soundsController;
            _footer = footer;
        }

        public async Task ShowJackpotAsync(CancellationToken token)
        {
            var data = _dataProvider.GetWinJackpotData();
            // Null means no jackpot was found for the current response, for example when no
            // jackpot icon stands on the reels.
            if (data == null)
                return;

            _footer.ToBusyStop();
            _soundsController.PlayJackpotIconSound();
            _iconsController.StartAnimations();
            // Only a cancellation is caught. Any other exception from the popup calls still passes
            // to the caller after the finally block runs.
            try
            {
                await _popupController.ShowJackpotPopupAsync(data, token);
                await _popupController.HideJackpotPopupAsync(token);
                // The panel is reset only after the popup has been both shown and hidden. A
                // cancellation during either await skips the reset.
                _panelController.Reset(data.JackpotId);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // The icon animations stop on success, on cancellation and on any other exception.
                _iconsController.StopAnimations();
            }
        }
    }
}
