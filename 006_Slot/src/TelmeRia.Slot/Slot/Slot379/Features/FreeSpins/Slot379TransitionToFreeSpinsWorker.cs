/*
 * Prepares the screen when free spins begin: DoWorkAsync clears the footer win, switches to the
 * free spin background, shows the current free spin count, refreshes the jackpot panel and applies
 * the sticky re-spin icons. It then awaits creation of the walking anticipator and waits 1000 on
 * GameTimer before finishing. Unlike the super free spins reset, it rebuilds no reels, shows no
 * popup and does not check for free spins info.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.Background;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    public class Slot379TransitionToFreeSpinsWorker : IWorker
    {
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly Slot379BackgroundController _backgroundController;
        private readonly ICustomFreeSpinsIndicatorController _indicatorController;
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly ISpinStopFooter _footer;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly IJackpotPanelController _jackpotPanelController;

        public Slot379TransitionToFreeSpinsWorker(Slot379StickyIconsProvider slot379StickyIconsProvider,
            Slot379BackgroundController backgroundController,
            ICustomFreeSpinsIndicatorController indicatorController,
            IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider,
            ISpinStopFooter footer,
            IWalkingIconsController walkingIconsController,
            IJackpotPanelController jackpotPanelController)
        {
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _backgroundController = backgroundController;
            _indicatorController = indicatorController;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _footer = footer;
            _walkingIconsController = walkingIconsController;
            _jackpotPanelController = jackpotPanelController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ResetWin();
            _backgroundController.ShowFreeSpinBackground();
            _indicatorController.UpdateIndicator(_maasSpinResponseProvider.Current.CurrentFreeSpinCount);
            _jackpotPanelController.Update();
            // Sticky icons are applied before the walking icons are created, the same order the
            // super free spins reset uses.
            _slot379StickyIconsProvider.SetReSpinsIcons();
            await _walkingIconsController.CreateIconsAsync(token);
            // The token goes only to GameTimer.Wait itself, without the WithCancellation wrapper
            // the reset worker adds.
            await GameTimer.Wait(1000, token: token);
        }
    }
}
