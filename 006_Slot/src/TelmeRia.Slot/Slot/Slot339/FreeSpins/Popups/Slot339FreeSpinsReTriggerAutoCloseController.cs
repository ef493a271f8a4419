/*
 * Shows the free-spin re-trigger popup, which closes by itself. The public controller passes the
 * start-free-spins data to the popup manager, tagged with the re-trigger blocking action, and
 * names the internal controller to open. That controller counts the reels in the current view that
 * hold a scatter icon. It plays a show state and then a hide state, each named with 3 or 6
 * depending on that count, and then closes the popup. Nothing waits for a button press.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using IResponseProvider = TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins.Popups
{
    public class Slot339FreeSpinsReTriggerAutoCloseController : IFreeSpinReTriggerPopupController
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot339FreeSpinsReTriggerAutoCloseController(IStartFreeSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<Slot339FreeSpinsReTriggerAutoClosePopupController,
                StartFreeSpinsPopupDto, Unit>(_dataProvider.GetPopupData(), token, BlockingActionCommandType.ReTriggerFreeSpinsPopup);
        }
    }

    internal class Slot339FreeSpinsReTriggerAutoClosePopupController :
        SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot339FreeSpinsPopup>
    {
        private readonly IResponseProvider _responseProvider;
        private readonly Slot339IconsConfig _iconsConfig;
        private const string ShowStateTemplate = "show_{0}";
        private const string HideStateTemplate = "hide_{0}";

        /// <summary>
        /// These values become the suffix of the popup state names.
        /// </summary>
        private const int SingleRetriggerFSAmount = 3;
        private const int DoubleRetriggerFSAmount = 6;

        public Slot339FreeSpinsReTriggerAutoClosePopupController(
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            IResponseProvider responseProvider,
            Slot339IconsConfig iconsConfig
            ) : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            // Counts reels, not icons: each ViewReels entry that holds at least one free-spins
            // scatter id counts once, however many scatters it has.
            var scatters = _responseProvider.Current.ViewReels.FindAll(x =>
                x.Any(y => _iconsConfig.FreeSpinsScatterIconIds.Contains(y))).Count;

            try
            {
                // The hide animation starts only after the show animation's event has completed.
                await Popup.ShowAsync(token, GetState(ShowStateTemplate, scatters));

                await Popup.HideAsync(token, GetState(HideStateTemplate, scatters));
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close runs after completion or cancellation alike, since cancellation is caught
                // and ignored above.
                Popup.Close();
            }
        }

        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            // This is a no-op because the popup closes itself in PopupOpenedAsync.
            return Task.CompletedTask;
        }

        private string GetState(string template, int scatters)
        {
            // Only a count of exactly 1 selects 3. For example, 1 gives "show_3", while 0, 2 or 3
            // give "show_6".
            return string.Format(template, scatters == 1 ? SingleRetriggerFSAmount : DoubleRetriggerFSAmount);
        }
    }
}
