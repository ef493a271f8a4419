/*
 * Moves the slot between the regular game and free spins by updating the background, reels,
 * free-spin counter, jackpot panel, footer and average bet together. Each switch method calls
 * these dependencies in a fixed order. The reel switcher is shared by both modes and is only
 * created the first time a switch method reads it. All state sits in readonly fields supplied
 * through the constructor.
 */
using System;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot309.Progress;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Контроллер, отвечающий за переключение свитчера
    /// </summary>
    public class Slot309SwitcherController : ISlotSwitcherController
    {
        /// <summary>
        /// Контроллер, отвечающий за показ бэкграундов
        /// </summary>
        private readonly Slot278BackgroundController _backgroundController;

        /// <summary>
        /// Контроллер, отвечающий за список анимационных объектов
        /// </summary>
        private readonly Slot286FreeSpinsCounterController _counterController;
        
        /// <summary>
        /// Контроллер, отвечающий за панель с джекпотами
        /// </summary>
        private readonly Slot309JackpotPanelController _panelController;

        /// <summary>
        /// Провайдер сцены слота
        /// </summary>
        private readonly ISlotSceneProvider _sceneProvider;
        
        /// <summary>
        /// Реализация множественных барабанов
        /// </summary>
        private readonly IMultiReelEngine _multiReelEngine;

        /// <summary>
        /// Футер слота.
        /// </summary>
        private readonly ISpinStopFooter _footer;
        
        /// <summary>
        /// Контроллер средней ставки.
        /// </summary>
        private readonly IAverageBetCorrector _averageBetCorrector;
        
        /// <summary>
        /// Конфигурация свитчера.
        /// </summary>
        private readonly Slot286SwitcherConfig _switcherConfig;
        
        /// <summary>
        /// Ленивый свитчер слота
        /// </summary>
        private readonly Lazy<ISlotSwitcher> _switcher;

        /// <summary>
        /// The constructor only stores its dependencies; nothing on the scene or reel engine is
        /// touched until the first switch.
        /// </summary>
        public Slot309SwitcherController(Slot278BackgroundController backgroundController,
            Slot286FreeSpinsCounterController counterController,
            Slot309JackpotPanelController panelController,
            ISlotSceneProvider sceneProvider,
            IMultiReelEngine multiReelEngine,
            ISpinStopFooter footer,
            IAverageBetCorrector averageBetCorrector,
            Slot286SwitcherConfig switcherConfig)
        {
            _backgroundController = backgroundController;
            _counterController = counterController;
            _panelController = panelController;
            _sceneProvider = sceneProvider;
            _multiReelEngine = multiReelEngine;
            _footer = footer;
            _averageBetCorrector = averageBetCorrector;
            _switcherConfig = switcherConfig;
            // Lazy postpones CreateSwitcher until Value is first read, and from then on the same
            // initialized switcher instance is returned for every mode change.
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
        }

        /// <summary>
        /// Переключить на регулярную игру
        /// </summary>
        public void SwitchToRegular()
        {
            _backgroundController.ShowRegularBackground();
            // The first call to this or SwitchToFreeSpins builds and initializes the switcher,
            // then moves the reels to the regular machine type.
            _switcher.Value.Switch(MachineType.Regular);
            _counterController.SetDefaultState();
            // The panel state is passed as a string key; "hide" here pairs with the "show" used
            // when entering free spins.
            _panelController.SetJackpotPanelState("hide");
            _footer.SetFreeSpinMode(false);
            // The total bet is reset here, while entering free spins sets the average bet id to 0
            // by hand.
            _averageBetCorrector.ResetTotalBet();
        }

        /// <summary>
        /// Переключить на фриспины
        /// </summary>
        public void SwitchToFreeSpins()
        {
            _backgroundController.ShowFreeSpinBackground();
            _switcher.Value.Switch(MachineType.FreeSpin);
            _counterController.SetShowState();
            _panelController.SetJackpotPanelState("show");
            // The footer win is cleared before free-spin mode is switched on; the regular switch
            // does not clear it.
            _footer.ResetWin();
            _footer.SetFreeSpinMode(true);
            // The average bet id is set to 0 by hand for free spins; SwitchToRegular calls
            // ResetTotalBet instead.
            _averageBetCorrector.ManuallySetAverageBetId(0);
        }

        /// <summary>
        /// Переключить на респины
        /// </summary>
        public void SwitchToReSpins()
        {
        }

        /// <summary>
        /// Создает свитчер машинки 286
        /// </summary>
        private ISlotSwitcher CreateSwitcher()
        {
            // The switcher type from slot 286 is reused, built from this slot's scene provider,
            // reel engine and config.
            var switcher = new Slot286SlotSwitcher(
                _sceneProvider, 
                _multiReelEngine,
                _switcherConfig
            );

            // Initialize runs once, before the instance is returned to the Lazy, so every Switch
            // call works on an initialized switcher.
            switcher.Initialize();
            return switcher;
        }
    }
}
