/*
 * Chooses which free spins re-trigger popup to open from how many scatters are on the current view
 * reels. Exactly two scatters open the Slot340 two-scatter popup controller. Any other count opens
 * the shared auto-close re-trigger popup controller, and that includes 0, 1, or 3 or more
 * scatters. Both popups receive the same start popup data and the same blocking action type and
 * source, so only the controller type differs.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Popup
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.FreeSpins.Controllers;
    using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
    using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger;
    using TelmeRia.Slot.Components.LandingAnimator;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using Monosyne;
    using Slots.Common.BlockingAction;

    public class Slot340FreeSpinsReTriggerController : IFreeSpinReTriggerPopupController
    {
        /// <summary>
        /// The only scatter count that sends the flow to the two-scatter popup.
        /// </summary>
        private const int TwoScattersPopupCount = 2;

        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot340LandingIconsConfig _landingIconsConfig;

        public Slot340FreeSpinsReTriggerController(
            IStartFreeSpinsPopupDataProvider dataProvider,
            IMachineOpenPopupManager popupManager,
            IResponseProvider<SpinResponse> responseProvider,
            Slot340LandingIconsConfig landingIconsConfig)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
            _responseProvider = responseProvider;
            _landingIconsConfig = landingIconsConfig;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Counts the matches for the icon set up as LandingIconType.Scatter. If that key is
            // missing from LandingIcons, the lookup throws.
            var scattersFounded = _responseProvider.Current.ViewReels
                .Find(_landingIconsConfig.LandingIcons[LandingIconType.Scatter])
                .Count;

            // A count of 3 comes here, and so does any other count that is not exactly 2.
            if (scattersFounded != TwoScattersPopupCount)
            {
                return RetriggerThreeScattersOpenPopupAsync(token);
            }

            return RetriggerTwoScattersOpenPopupAsync(token);
        }

        private Task RetriggerTwoScattersOpenPopupAsync(CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<Slot340FreeSpinsReTriggerTwoScattersPopupController, StartFreeSpinsPopupDto, Unit>(
                _dataProvider.GetPopupData(),
                token,
                BlockingActionCommandType.FreeSpinsTransitions,
                true,
                BlockingActionSource.SlotFreeSpins);
        }

        private Task RetriggerThreeScattersOpenPopupAsync(CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<SeparatePopupsFreeSpinsReTriggerAutoClosePopupController, StartFreeSpinsPopupDto, Unit>(
                _dataProvider.GetPopupData(),
                token,
                BlockingActionCommandType.FreeSpinsTransitions,
                true,
                BlockingActionSource.SlotFreeSpins);
        }
    }
}
