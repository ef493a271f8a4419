/*
 * Switches the machine between its regular and free-spins presentation by driving the background,
 * the reel engine switcher, the free spins counter, the footer and the average bet together. The
 * engine switcher is built and initialized only on the first switch, and the same instance is
 * reused after that. SwitchToRegular selects engine 0 and restores the default counter, footer
 * mode and total bet. SwitchToFreeSpins selects engine 1, shows the counter, clears the footer win
 * before turning on free-spin mode and pins the average bet id to 0.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using System;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343SwitcherController : ISlotSwitcherController
    {
        private readonly Slot278BackgroundController _backgroundController;
        private readonly Slot286FreeSpinsCounterController _counterController;
        private readonly Slot343JackpotPanelController _panelController;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISpinStopFooter _footer;
        private readonly IAverageBetCorrector _averageBetCorrector;
        private readonly Slot286SwitcherConfig _switcherConfig;

        /// <summary>
        /// Deferred so that the scene and the reel engine are touched only when a switch first
        /// happens, not at construction.
        /// </summary>
        private readonly Lazy<ISlotSwitcher> _switcher;

        public Slot343SwitcherController(
              Slot278BackgroundController backgroundController
            , Slot286FreeSpinsCounterController counterController
            , Slot343JackpotPanelController panelController
            , ISlotSceneProvider sceneProvider
            , IMultiReelEngine multiReelEngine
            , ISpinStopFooter footer
            , IAverageBetCorrector averageBetCorrector
            , Slot286SwitcherConfig switcherConfig)
        {
            _backgroundController = backgroundController;
            _counterController = counterController;
            _panelController = panelController;
            _sceneProvider = sceneProvider;
            _multiReelEngine = multiReelEngine;
            _footer = footer;
            _averageBetCorrector = averageBetCorrector;
            _switcherConfig = switcherConfig;
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
        }

        public void SwitchToRegular()
        {
            _backgroundController.ShowRegularBackground();
            _switcher.Value.Switch(0);
            _counterController.SetDefaultState();
            _footer.SetFreeSpinMode(false);
            _averageBetCorrector.ResetTotalBet();
        }

        public void SwitchToFreeSpins()
        {
            _backgroundController.ShowFreeSpinBackground();
            _switcher.Value.Switch(1);
            _counterController.SetShowState();
            _footer.ResetWin();
            _footer.SetFreeSpinMode(true);
            _averageBetCorrector.ManuallySetAverageBetId(0);
        }

        public void SwitchToReSpins()
        {

        }

        /// <summary>
        /// Initialize is called before the switcher is handed out, so every Switch call reaches an
        /// initialized instance. As the Lazy factory, this runs once.
        /// </summary>
        private ISlotSwitcher CreateSwitcher()
        {
            var slotSwitcher = new Slot286SlotSwitcher(_sceneProvider, _multiReelEngine, _switcherConfig);
            slotSwitcher.Initialize();
            return slotSwitcher;
        }
    }
}
