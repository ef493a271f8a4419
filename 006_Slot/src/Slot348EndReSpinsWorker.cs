/*
 * Ends the re-spin round and hands the slot back to either free spins or regular play. It disables
 * the social-jackpot anticipation, announces the end and removes every sticky icon. It then
 * branches on whether the current response still has free spins. With free spins, it switches to
 * that mode, sets the free-spin counter, shows walking icons and idles the genie. Otherwise it
 * switches to regular play, refreshes the progress component and plays the genie's feature-end
 * reaction. Both paths finish by modifying all reel icons and returning the footer to its idle
 * spin state.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot348.FreeSpins;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Slots.Common;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.Workers
{
    internal class Slot348EndReSpinsWorker : IWorker
    {
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountController;
        private readonly Slot261RandomWalkingIconsDataProvider _iconsDataProvider;
        private readonly Slot348ReSpinStickyIconsController _iconsController;
        private readonly Slot348SpinProgressComponent _spinProgressComponent;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot348IndicatorController _indicatorController;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly ISlotSwitcherController _switcherController;
        private readonly Slot348GenieController _genieAnimController;
        private readonly Slot348ReelsModifier _reelsModifier;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _footer;

        public Slot348EndReSpinsWorker(ISlotSwitcherController switcherController,
                                       IResponseProvider<SpinResponse> responseProvider,
                                       ISlot348IndicatorController indicatorController,
                                       Slot348ReSpinStickyIconsController iconsController,
                                       ISpinStopFooter footer,
                                       IWalkingIconsController walkingIconsController,
                                       Slot261RandomWalkingIconsDataProvider iconsDataProvider,
                                       Slot348SpinProgressComponent spinProgressComponent,
                                       Slot348ReelsModifier reelsModifier,
                                       ISocialJackpotItemAnticipationController socialJackpotController,
                                       Slot348GenieController genieAnimController,
                                       IFooterWinAmountCalculatorController footerWinAmountController,
                                       IEventAggregator eventAggregator)
        {
            _switcherController = switcherController;
            _responseProvider = responseProvider;
            _indicatorController = indicatorController;
            _iconsController = iconsController;
            _footer = footer;
            _walkingIconsController = walkingIconsController;
            _iconsDataProvider = iconsDataProvider;
            _spinProgressComponent = spinProgressComponent;
            _reelsModifier = reelsModifier;
            _socialJackpotController = socialJackpotController;
            _genieAnimController = genieAnimController;
            _footerWinAmountController = footerWinAmountController;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The only awaited step is the walking-icon creation on the free-spin path. Its
        /// cancellation is swallowed, so every later step still runs.
        /// </summary>
        public async Task DoWorkAsync(CancellationToken token)
        {
            _socialJackpotController.Disable();
            _eventAggregator.SendMessage<End>();

            // Sticky icons are detached and disposed before either mode switch, so neither free
            // spins nor regular play starts with re-spin icons in the holder.
            _iconsController.RemoveIcons();

            // Any free-spin entry in the current response sends the game back to free spins. An
            // empty list returns it to regular play.
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                _switcherController.SwitchToFreeSpins();
                InitFreeSpinsIndicator();
                await ShowWalkingIconsAsync(token);
                _genieAnimController.OnIdleGenie();
            }
            else
            {
                _switcherController.SwitchToRegular();
                _spinProgressComponent.UpdateProgress();
                _genieAnimController.OnFeaturesEnd();
            }

            // Runs on both paths after the mode switch, then the footer goes idle last.
            _reelsModifier.ModifyAllIconsOnReels();
            _footer.ToIdleSpin();
        }

        private void InitFreeSpinsIndicator()
        {
            _indicatorController.ToFreeSpins();
            // The counter shows one less than FreeSpins.Count, so three entries display 2.
            _indicatorController.UpdateFreeSpinsCounter(_responseProvider.Current.FreeSpins.Count - 1);
        }

        private async Task ShowWalkingIconsAsync(CancellationToken token)
        {
            // Sets the shared data provider to 8 walking icons before CreateIconsAsync is called.
            _iconsDataProvider.SetIconsCount(8);

            // A cancelled creation is caught and ignored, so the caller continues with the genie,
            // reel and footer steps instead of ending with an exception.
            try
            {
                await _walkingIconsController.CreateIconsAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
