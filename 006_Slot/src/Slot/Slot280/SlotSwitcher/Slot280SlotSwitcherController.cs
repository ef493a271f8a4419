/*
 * Changes the Slot280 game mode. Each method records the target mode in the matching holder (base
 * game, free spins or re-spins), moves the icon models from the old mode to the new one, and then
 * asks the switcher to swap reels and scene states. The switcher is built lazily on first use from
 * the configurator's configurations, and building it looks up nodes in the slot scene. The
 * synchronous variants call Switch; the async variants return SwitchAsync's task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.IconModel;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne.Scene.V3;
using XLog;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher
{
    internal class Slot280SlotSwitcherController : ISlot280SlotSwitcherController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot280SlotSwitcherController));


        private readonly Slot280SlotConfigurator _slotConfigurator;

        private readonly ISlotSceneProvider _sceneProvider;

        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;

        private readonly Slot280FreeSpinsModeHolder _freeSpinsModeHolder;

        private readonly Slot280ReSpinsModeHolder _reSpinsModeHolder;

        private readonly Slot280IconModelStorage _iconModelStorage;

        /// <summary>
        /// Value is first read inside an Activate method, so scene lookups and engine queries
        /// happen then, not at construction.
        /// </summary>
        private readonly Lazy<ISlotSwitcher> _switcher;


        public Slot280SlotSwitcherController(Slot280SlotConfigurator slotConfigurator, ISlotSceneProvider sceneProvider, Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder, Slot280ReSpinsModeHolder reSpinsModeHolder, Slot280IconModelStorage iconModelStorage)
        {
            _slotConfigurator = slotConfigurator;
            _sceneProvider = sceneProvider;

            _baseGameModeHolder = baseGameModeHolder;
            _freeSpinsModeHolder = freeSpinsModeHolder;
            _reSpinsModeHolder = reSpinsModeHolder;
            _iconModelStorage = iconModelStorage;

            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
        }


        private ISlotSwitcher CreateSwitcher()
        {
            // Builds one activation info per configuration, in the configurator's order. ToList
            // evaluates all of them immediately, before Initialize creates the controllers.
            var switcher = new Slot280SlotSwitcher(_slotConfigurator.SlotConfigurations.Select(x => GetActivationInfo(x)).ToList());
            switcher.Initialize();

            return switcher;
        }

        private Slot280SlotActivationInfo GetActivationInfo(ISlot280SlotConfiguration configuration)
        {
            var switcherConfig = configuration.SwitcherConfig;
            // The scene is cast to AbstractNode so it can be searched by id. The holder named in
            // the switcher config becomes the single node that receives the state events for that
            // mode.
            var holder = ((AbstractNode)_sceneProvider.SlotScene).FindById<ControlNode>(switcherConfig.HolderName);
            var engines = _slotConfigurator.GetEnginesByMode(configuration.Mode).ToList();

            // The enum mode is cast to int, the same form that the Activate methods pass to Switch
            // and SwitchAsync and that the switcher compares against each controller's Mode.
            return new Slot280SlotActivationInfo((int)configuration.Mode, engines, new List<ControlNode>() { holder },
                switcherConfig.ActiveState, switcherConfig.InactiveState, switcherConfig.AnimActiveState, switcherConfig.AnimInactiveState);
        }


        public void ActivateBaseGame(Slot280GameMode from, Slot280GameMode to)
        {
            Log.Info($"{nameof(ActivateBaseGame)}({to})");

            // The holder's setter ignores modes missing from its server mapping. Passing a
            // free-spins mode here would leave the base holder unchanged while the icons and the
            // switcher still move to that mode.
            _baseGameModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);
            _switcher.Value.Switch((int)to);
        }

        public Task ActivateBaseGameAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            Log.Info($"{nameof(ActivateBaseGameAsync)}({to})");

            _baseGameModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);

            // The holder and icons are updated synchronously before the switch starts, so only the
            // scene and reel transition is left for the caller to await.
            return _switcher.Value.SwitchAsync((int)to, token);
        }

        public void ActivateFreeSpins(Slot280GameMode from, Slot280GameMode to)
        {
            Log.Info($"{nameof(ActivateFreeSpins)}({to})");

            _freeSpinsModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);
            _switcher.Value.Switch((int)to);
        }

        public Task ActivateFreeSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            Log.Info($"{nameof(ActivateFreeSpinsAsync)}({to})");

            _freeSpinsModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);

            return _switcher.Value.SwitchAsync((int)to, token);
        }

        public void ActivateReSpins(Slot280GameMode from, Slot280GameMode to)
        {
            Log.Info($"{nameof(ActivateReSpins)}({to})");

            _reSpinsModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);
            _switcher.Value.Switch((int)to);
        }

        public Task ActivateReSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            Log.Info($"{nameof(ActivateReSpinsAsync)}({to})");

            _reSpinsModeHolder.CurrentMode = to;
            _iconModelStorage.SwitchIconsToMode(from, to);

            return _switcher.Value.SwitchAsync((int)to, token);
        }

        /// <summary>
        /// Unlike ActivateReSpinsAsync, this uses InitializeIconsForMode instead of
        /// SwitchIconsToMode. It waits for the switch to finish before DeinitializeIconsExceptMode
        /// releases the icons of the other modes.
        /// </summary>
        public async Task ActivateReSpinsAndKeepIconsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            Log.Info($"{nameof(ActivateReSpinsAndKeepIconsAsync)}({to})");

            _reSpinsModeHolder.CurrentMode = to;
            _iconModelStorage.InitializeIconsForMode(to);

            // Slot280SlotSwitcher swallows cancellation, so a cancelled switch still continues to
            // the icon cleanup below.
            await _switcher.Value.SwitchAsync((int)to, token);

            _iconModelStorage.DeinitializeIconsExceptMode(to);
        }

    }
}
